/*
 * Moves the object's local scale from its current value to Spacecraft.Scale over ScaleTime
 * seconds. Reset restarts this from whatever scale the object has now and rescales the slots at
 * once.
 */
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Models.Spacecraft;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class SpacecraftScaleBehaviour : MonoBehaviour
    {
        public Spacecraft Spacecraft;

        private Vector3 _initalScale;
        private Vector3 _targetScale;
        private Vector3 _currentStationaryScale;
        private float _time;

        private void Start()
        {
            Reset();

            // With ScaleTime 0, t starts at 1, so the first Update jumps straight to the target.
            if (Spacecraft.ScaleTime == 0)
            {
                _time = 1;
            }
        }

        /// <summary>
        /// Can be called again after Scale changes. The slots change at once, while the body lerps
        /// from its current scale.
        /// </summary>
        public void Reset()
        {
            _time = 0;
            _initalScale = transform.localScale;
            _currentStationaryScale = transform.localScale;
            _targetScale = new Vector3(Spacecraft.Scale, Spacecraft.Scale, Spacecraft.Scale);
            SpacecraftHelpers.ScaleSlots(Spacecraft, Spacecraft.Scale);
        }

        private void Update()
        {
            // Vector3.Lerp clamps t to 1, so the exact target is reached and this check then stops
            // further updates.
            if (_currentStationaryScale == _targetScale) return;

            // t advances so that the lerp takes about ScaleTime seconds.
            _currentStationaryScale = Vector3.Lerp(_initalScale, _targetScale, _time);
            transform.localScale = _currentStationaryScale;

            // Example: ScaleTime 2 at 60 fps adds about 0.0083 per frame, so the lerp finishes in
            // about 120 frames. With ScaleTime 0 after a Reset, t goes up by 1 and the next frame
            // finishes.
            _time += Spacecraft.ScaleTime > 0 ? Time.deltaTime / Spacecraft.ScaleTime : 1;
        }
    }
}
