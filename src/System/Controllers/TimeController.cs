using Assets.Scripts.IOToolkit.ComponentModel;
using UnityEngine;

namespace Assets.Scripts.System.Controllers
{
    public class TimeController : ObservableObject
    {
        private float _scaleBeforePause;

        /// <summary>
        /// Changes timeScale
        /// </summary>
        /// <param name="scale">If scale is less than 0 game will become slower</param>
        /// <param name="max">Maximum value which time scale can have, default is 1</param>
        /// <returns>Returns difference in time scale, so it could be registered in metric</returns>
        public float ChangeScale(float scale, float max = 1f)
        {
            var oldValue = Time.timeScale;
            var newValue = Time.timeScale + scale;

            // Time scale never drops below 0.1, so slowing down cannot freeze the game; only Pause
            // sets it to zero.
            if (newValue <= 0.1f)
            {
                newValue = 0.1f;
            }

            if (newValue >= max)
            {
                newValue = max;
            }

            Time.timeScale = newValue;

            // Positive when the game slowed, negative when it sped up, and it shows the clamped
            // change rather than the requested one.
            return oldValue - Time.timeScale;
        }

        public void Pause()
        {
            // Calling Pause twice keeps the scale saved by the first call.
            if (Time.timeScale != 0)
            {
                _scaleBeforePause = Time.timeScale;
            }
            Time.timeScale = 0;
        }

        public void Resume()
        {
            Time.timeScale = _scaleBeforePause;
        }

        /// <summary>
        /// Sets normal speed directly and leaves the value saved by Pause unchanged.
        /// </summary>
        public void Reset()
        {
            Time.timeScale = 1;
        }
    }
}
