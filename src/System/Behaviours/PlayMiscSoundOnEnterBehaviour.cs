/*
 * Plays a sound through the audio service each time an animator state is entered.
 */
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Services;
using UnityEngine;
using Assets.Scripts.Scenes;

namespace Assets.Scripts.System.Behaviours
{
    public class PlayMiscSoundOnEnterBehaviour : StateMachineBehaviour
    {
        public MiscSound Sound;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);

            if (Sound != MiscSound.None)
            {
                // The service is resolved from the current container on every entry rather than
                // cached. MiscSound.None skips the call entirely.
                InjectionProxyContainer.CurrentContainer.GetInstance<IAudioService>().PlayMiscSound(Sound);
            }
        }
    }
}
