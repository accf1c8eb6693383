/*
 * Moves an object through a Path's waypoints in order. Each physics step first checks whether the
 * current waypoint is reached and has been waited at, and advances if so. It then steers toward
 * the current target through ApplyForce.
 */
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours.Pathing
{
    /// <summary>
    ///     Navigation module that moves an object along the provided path.
    /// </summary>
    public class EnemyPathingNavigationModule : AiNavigationModule
    {
        /// <summary>
        /// Index into Path of the waypoint being approached.
        /// </summary>
        private int _currentWaypoint;
        protected Waypoint TargetWaypoint;
        /// <summary>
        /// Time spent at the current waypoint after arrival. If the object drifts out of arrival
        /// range it is kept, not reset.
        /// </summary>
        private float _waitedTime;
        /// <summary>
        /// Must be assigned before Start runs, because Start reads it without a null check.
        /// </summary>
        public Path Path { get; set; }

        protected override void Start()
        {
            base.Start();
            TargetWaypoint = Path.GetWaypoint(_currentWaypoint);
            if (Path.LookAtTarget)
            {
                // The facing is set only once here; it is not updated when the target waypoint
                // changes.
                transform.LookAtTarget(TargetWaypoint.Position, TransformHelpers.FacingDirection.Right);
            }
        }

        private void FixedUpdate()
        {
            UpdateWaypoint();
            ApplyForce(TargetWaypoint.Position);
        }

        protected void UpdateWaypoint()
        {
            if (Path.CheckArrival(transform.position, _currentWaypoint) == false) return;
            // The comparison is strict, so even a WaitingTime of 0 costs one physics step. Arrival
            // adds fixedDeltaTime, and the next step then advances.
            if (_waitedTime > TargetWaypoint.WaitingTime)
            {
                _currentWaypoint++;
                _waitedTime = 0;
                TargetWaypoint = Path.GetWaypoint(_currentWaypoint);
            }
            else
                _waitedTime += Time.fixedDeltaTime;
        }
    }
}
