/*
 * Sets Application.targetFrameRate to frameRate one second after Start, from a coroutine, rather
 * than immediately.
 */
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    class FrameRateLimiter : MonoBehaviour
    {
        public int frameRate = 60;

        void Start()
        {
            StartCoroutine(ChangeFramerate());
        }

        IEnumerator ChangeFramerate()
        {
            yield return new WaitForSeconds(1);
            Application.targetFrameRate = frameRate;
        }
    }
}
