/*
 * Turns an object about Z through the angles in AnglesList, each taken relative to the parent's
 * current Z rotation, moving at AngularSpeed degrees per second in physics steps. Start copies the
 * angles into a queue, snaps to the first angle and takes the first target through the queue's
 * Cycle helper. FixedUpdate turns toward that target and, once there, takes the next one through
 * Cycle. When IsPingPong is false and a full round of targets is done, ResetRotation turns back to
 * the first angle at 40 times the speed, and _isResetingPosition keeps FixedUpdate on that return
 * until it arrives.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Models;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class SweepingBehaviour : AutonomousRotationBehaviour
    {
        public AnglesList AnglesList;
        public bool IsPingPong = false;

        /// <summary>
        /// Starts at 1 because Start already takes one target; it counts targets taken in the
        /// current round.
        /// </summary>
        private int _cycleCount = 1;
        private float _currentTarget;
        private bool _isResetingPosition = false;
        private readonly Queue<float> _targetAnglesQueue = new Queue<float>();

        protected override void Start()
        {
            base.Start();

            foreach (var angle in this.AnglesList)
            {
                _targetAnglesQueue.Enqueue(angle);
            }

            // Needs a parent transform and at least one angle; the object begins exactly on the
            // first angle rather than turning to it.
            transform.rotation = Quaternion.Euler(0, 0, this.AnglesList[0] + transform.parent.rotation.eulerAngles.z);
            _currentTarget = _targetAnglesQueue.Cycle();
        }

        private void FixedUpdate()
        {
            // Unity's Quaternion equality is approximate, so arrival is detected without an exact
            // float match; while a reset is in progress this branch is skipped even when off
            // target.
            if (transform.rotation != this.GetTargetRotation() && !_isResetingPosition)
            {
                transform.rotation = Quaternion.RotateTowards(transform.rotation, this.GetTargetRotation(), this.AngularSpeed * Time.fixedDeltaTime);
            }
            else
            {
                if (_isResetingPosition)
                {
                    ResetRotation();
                    return;
                }

                // With three angles, the count reaches 3 on arriving at the third target, so the
                // reset starts, the count drops to 0 and the next line brings it back to 1, the
                // value Start leaves.
                if (!IsPingPong && _cycleCount == _targetAnglesQueue.Count)
                {
                    ResetRotation();
                    _cycleCount = 0;
                }

                _currentTarget = _targetAnglesQueue.Cycle();
                _cycleCount++;
            }
        }

        private Quaternion GetTargetRotation()
        {
            return Quaternion.Euler(0, 0, _currentTarget + transform.parent.rotation.eulerAngles.z);
        }

        private Quaternion GetStartRotation()
        {
            return Quaternion.Euler(0, 0, this.AnglesList[0] + transform.parent.rotation.eulerAngles.z);
        }

        private void ResetRotation()
        {
            _isResetingPosition = true;

            // The return runs 40 times faster than normal sweeping; the flag is cleared only once
            // the start rotation is reached.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, this.GetStartRotation(), this.AngularSpeed * Time.fixedDeltaTime * 40);
            if (transform.rotation == this.GetStartRotation())
            {
                _isResetingPosition = false;
            }
        }
    }
}
