/*
 * Each frame, enables GoToNextSceneBehaviour once the AudioServiceView instance exists and reports
 * UI audio ready. It skips the step when either reference is missing or the behaviour is already
 * on.
 */
using Assets.Scripts.Unity.Services;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class GoToNextSceneIfUiAudio : MonoBehaviour
    {
        public MonoBehaviour GoToNextSceneBehaviour;

        private AudioServiceView Audio
        {
            get { return AudioServiceView.Instance as AudioServiceView; }
        }

        private void Update()
        {
            if (Audio && GoToNextSceneBehaviour && Audio.IsUiAudioReady() && !GoToNextSceneBehaviour.enabled)
                GoToNextSceneBehaviour.enabled = true;
        }
    }
}
