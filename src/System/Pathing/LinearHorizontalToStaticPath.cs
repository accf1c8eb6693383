/*
 * Limited path with a single target that is either supplied by the caller or drawn at random
 * within the world size and scaled by 0.9. Since the path clamps rather than cycles, the follower
 * stays at that target once it arrives.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public class LinearHorizontalToStaticPath : LimitedWaypointsPath
    {
        private float _offset = 0.9f;

        /// <summary>
        /// Field initializers run before any constructor body, so both intervals are ready when
        /// GenerateWaypoints reads them.
        /// </summary>
        private readonly Interval _xLimits = new Interval
        {
            Start = -ScreenHelpers.WorldSize.x,
            End = ScreenHelpers.WorldSize.x
        };

        private readonly Interval _yLimits = new Interval
        {
            Start = -ScreenHelpers.WorldSize.y,
            End = ScreenHelpers.WorldSize.y
        };

        public LinearHorizontalToStaticPath(SpawningAreas spawningArea) : base(spawningArea)
        {
            Waypoints = GenerateWaypoints();
        }

        public LinearHorizontalToStaticPath(
            SpawningAreas spawningArea,
            Vector2 endPoint
        ) : base(spawningArea)
        {
            // A supplied end point is used as given, without the 0.9 scaling applied to random
            // ones.
            Waypoints = SetWaypoint(endPoint);
        }

        public LinearHorizontalToStaticPath(Vector2 spawningPoint) : base(spawningPoint)
        {
            Waypoints = GenerateWaypoints();
        }

        public LinearHorizontalToStaticPath(
            Vector2 spawningPoint,
            Vector2 endPoint
        ) : base(spawningPoint)
        {
            Waypoints = SetWaypoint(endPoint);
        }

        protected sealed override Waypoints GenerateWaypoints()
        {
            var waypoints = new Waypoints();
            // Both coordinates are drawn first and the vector is then scaled: a draw of (5, -3)
            // gives (4.5, -2.7).
            waypoints.Add(new Vector2(
                RandomHelpers.Range(_xLimits.Start, _xLimits.End),
                RandomHelpers.Range(_yLimits.Start, _yLimits.End)
            ) * _offset);
            return waypoints;
        }
    }
}
