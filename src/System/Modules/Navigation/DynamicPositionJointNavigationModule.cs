/*
 * Adds to the joint follower an adaptive RotationLerp. Every Period seconds it samples the
 * object's position. If the object moved at least MaxDistanceToChangeLerp since the last sample,
 * RotationLerp is reset to its starting value; otherwise it is eased toward MaxRotationLerp.
 */
using UnityEngine;

namespace Assets.Scripts.System.Modules.Navigation
{
    public class DynamicPositionJointNavigationModule : PositionJointNavigationModule
    {
        public float MaxRotationLerp = 0.1f;
        public float MaxDistanceToChangeLerp;
        public float Period = 1.0f;

        private Vector3 _prevPosition;
        private float _nextTimeToTakePosition;
        private float _initialRotationLerp;

        private void Start()
        {
            _nextTimeToTakePosition = Time.time + Period;
            _initialRotationLerp = RotationLerp;
        }

        private new void FixedUpdate()
        {
            // Runs the joint positioning on every physics step; only the lerp adjustment below is
            // throttled to once per Period.
            base.FixedUpdate();
            if (_nextTimeToTakePosition > Time.time) return;
            _nextTimeToTakePosition = Time.time + Period;
            var position = gameObject.transform.position;
            // _prevPosition starts at the zero vector, so the first sample measures distance from
            // the origin.
            var distance = Vector3.Distance(_prevPosition, position);
            _prevPosition = position;
            
            if (distance >= MaxDistanceToChangeLerp)
            {
                RotationLerp = _initialRotationLerp;
                return;
            }

            // Each sample moves only a fixedDeltaTime fraction of the way. For example, from 0.1
            // toward 0.5 with a step of 0.02: 0.1 + 0.4 * 0.02 = 0.108.
            RotationLerp = Mathf.Lerp(RotationLerp, MaxRotationLerp, Time.fixedDeltaTime);

        }
    }
}
