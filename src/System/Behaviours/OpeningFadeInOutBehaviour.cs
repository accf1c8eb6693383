/*
 * Fades the alpha of a set of UI Graphics in or out over time using a coroutine. Fade-in starts
 * every graphic at alpha 0 and raises it in Steps equal increments. Fade-out starts at 1 and
 * lowers it the same way. The sign of the time passed to Fade sets the direction. The Coroutine
 * returned lets callers yield until the fade finishes.
 */
using System.Collections;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.System.Behaviours
{
    public class OpeningFadeInOutBehaviour : MonoBehaviour
    {
        public float FadeInTime = 1f;

        public bool FadeInOnStart;

        public float FadeOutTime = 0.3f;

        public Graphic[] Objects;

        /// <summary>
        /// Number of increments per fade. It is a float, so a fractional value such as 2.5 still
        /// runs 3 iterations of the loop below.
        /// </summary>
        public float Steps = 10;

        private void Start()
        {
            if (FadeInOnStart)
            {
                StartFadeIn();
            }
        }

        public YieldInstruction StartFadeIn()
        {
            if (Objects == null)
            {
                // Returns null without fading when no graphics are assigned; callers that yield on
                // the result then continue at once.
                return null;
            }

            return StartCoroutine(Fade(FadeInTime, 0f));
        }

        public YieldInstruction StartFadeOut()
        {
            if (Objects == null)
            {
                return null;
            }

            // A negative time makes each step negative, so alpha falls from 1.
            return StartCoroutine(Fade(-FadeOutTime, 1f));
        }

        private IEnumerator Fade(float time, float startCond)
        {
            // Example: FadeInTime 1 and Steps 10 give step +0.1, with a 0.1 s wait after each
            // change, so alpha reaches 1 after about 1 s.
            float step = (1f * Mathf.Sign(time)) / Steps;

            SetAlphas(startCond);
            for (var i = 0; i < Steps; i++)
            {
                for (var j = 0; j < Objects.Length; j++)
                {
                    // Each step adds to the graphic's current alpha rather than computing an
                    // absolute value, so the change is applied before the first wait.
                    Objects[j].color = SpriteRendererHelpers.ChangeAlpha(Objects[j].color, Objects[j].color.a + step);
                }


                yield return
                    new WaitForSeconds(Mathf.Abs(time) / Steps);
            }
        }


        /// <summary>
        /// Expects Objects to be non-null; only the Start methods check it.
        /// </summary>
        public void SetAlphas(float value)
        {
            for (var i = 0; i < Objects.Length; i++)
            {
                Objects[i].color = SpriteRendererHelpers.ChangeAlpha(Objects[i].color, value);
            }
        }
    }
}
