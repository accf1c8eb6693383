/*
 * Cyclic path that first moves to height 0 at a fixed fraction of the world width, then moves
 * vertically between two heights offset from the starting y. Because the index wraps to 0, every
 * loop also passes through the y = 0 point.
 */
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Models;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public class VerticalStrafingPath : CyclicWaypointsPath
    {
        private readonly Interval _strafingInterval;
        /// <summary>
        /// Scales WorldSize.x for the path's fixed x; it stays 0.85 unless the four-argument
        /// constructor overrides it.
        /// </summary>
        private readonly float _xoffset = 0.85f;

        public VerticalStrafingPath(
            SpawningAreas spawningArea,
            float screenPercentage
        ) : base(spawningArea)
        {
            // A positive percentage gives a positive Start and a negative End: WorldSize.y 5 with
            // 0.8 gives +4 and -4.
            _strafingInterval = new Interval()
            {
                Start = ScreenHelpers.WorldSize.y * screenPercentage,
                End = -ScreenHelpers.WorldSize.y * screenPercentage
            };

            Waypoints = GenerateWaypoints();
        }

        public VerticalStrafingPath(
            Vector2 spawningPoint,
            Interval strafingInterval
        ) : base(spawningPoint)
        {
            // The given interval is used as is, in world units rather than as a fraction of the
            // screen.
            _strafingInterval = strafingInterval;
            Waypoints = GenerateWaypoints();
        }

        public VerticalStrafingPath(
            Vector2 spawningPoint,
            float screenPercentage
        ) : base(spawningPoint)
        {
            _strafingInterval = new Interval()
            {
                Start = ScreenHelpers.WorldSize.y * screenPercentage,
                End = -ScreenHelpers.WorldSize.y * screenPercentage
            };

            Waypoints = GenerateWaypoints();
        }

        public VerticalStrafingPath(
            Vector2 spawningPoint,
            float screenPercentage,
            float xoffset
        ) : base(spawningPoint)
        {
            _strafingInterval = new Interval()
            {
                Start = ScreenHelpers.WorldSize.y * screenPercentage,
                End = -ScreenHelpers.WorldSize.y * screenPercentage
            };

            _xoffset = xoffset;
            Waypoints = GenerateWaypoints();
        }

        protected sealed override Waypoints GenerateWaypoints()
        {
            var waypoints = new Waypoints();
            waypoints.Add(new Vector2(ScreenHelpers.WorldSize.x * _xoffset, 0));
            // Offsets are added to the starting y, not to 0: a start y of 1 with ±4 gives heights
            // 5 and -3.
            waypoints.Add(new Vector2(ScreenHelpers.WorldSize.x * _xoffset, StartingPoint.y + _strafingInterval.Start));
            waypoints.Add(new Vector2(ScreenHelpers.WorldSize.x * _xoffset, StartingPoint.y + _strafingInterval.End));
            return waypoints;
        }
    }
}
