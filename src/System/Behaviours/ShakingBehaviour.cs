/*
 * Shakes the object, such as the main camera, by moving it to a random offset around its start
 * position on each physics step. Calls to StartShake merge into one running shake instead of
 * queueing. When the merged duration passes, the position snaps back and the state resets.
 */
using System.Collections;
using Assets.Scripts.System.Models;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class ShakingBehaviour : MonoBehaviour, IShakingBehaviour
    {
        # region fields

        private CamShakeConfig _currentConfig = new CamShakeConfig();
        /// <summary>
        /// Captured at Start; every offset is measured from it and the object returns to it, so
        /// moving the object elsewhere during a shake is undone.
        /// </summary>
        private Vector3 _initialPosition;
        private bool _isShaking;
        /// <summary>
        /// Time since the current shake began, counted in physics steps.
        /// </summary>
        private float _time;
        # endregion

        # region methods

        // Use this for initialization
        private void Start()
        {
            _initialPosition = gameObject.transform.position;
        }

        /// <summary>
        /// Calling this during a shake extends or strengthens the running shake instead of
        /// restarting it.
        /// </summary>
        public void StartShake(CamShakeConfig config)
        {
            SetConfig(config);
            _isShaking = true;
        }

        public void StartShakeAfter(CamShakeConfig config, float delay)
        {
            // The delay runs on this component's coroutine, so it is dropped if the object is
            // disabled first.
            StartCoroutine(StartShakeAfterWait(config, delay));
        }

        private IEnumerator StartShakeAfterWait(CamShakeConfig config, float delay)
        {
            yield return new WaitForSeconds(delay);
            StartShake(config);
        }

        private void FixedUpdate()
        {
            if (_isShaking == false)
            {
                return;
            }

            // X and Y offsets each fall in [-Amplitude, Amplitude]; Z stays unchanged.
            var shakingOffset = new Vector3
            {
                x = RandomHelpers.Range(-_currentConfig.Amplitude, _currentConfig.Amplitude),
                y = RandomHelpers.Range(-_currentConfig.Amplitude, _currentConfig.Amplitude),
                z = 0,
            };
            gameObject.transform.position = _initialPosition + shakingOffset;
            _time += Time.fixedDeltaTime;
            // The shake continues until elapsed time is strictly greater than Duration.
            if (!(_time > _currentConfig.Duration))
            {
                return;
            }

            gameObject.transform.position = _initialPosition;
            _isShaking = false;
            _currentConfig.Clear();
            // Resetting elapsed time lets the next merged duration be measured from zero.
            _time = 0f;
        }

        /// <summary>
        /// Keeps the larger amplitude and extends the end time. Example: amplitude 0.2 with a 0.5 s
        /// duration, 0.3 s elapsed, and a new config of 0.1 for 0.4 s give amplitude 0.2 and
        /// duration max(0.5, 0.7) = 0.7.
        /// </summary>
        private void SetConfig(CamShakeConfig newConfig)
        {
            _currentConfig.Amplitude = Mathf.Max(_currentConfig.Amplitude, newConfig.Amplitude);
            _currentConfig.Duration = Mathf.Max(_currentConfig.Duration, _time + newConfig.Duration);
        }
        # endregion
    }
}
