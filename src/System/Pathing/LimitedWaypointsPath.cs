/*
 * Path that stops at its last waypoint: any index past the end keeps returning the final one, so a
 * follower stays there.
 */
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public abstract class LimitedWaypointsPath : WaypointsPath
    {
        protected LimitedWaypointsPath(SpawningAreas spawningArea) : base(spawningArea)
        {
        }

        protected LimitedWaypointsPath(Vector2 spawningPoint) : base(spawningPoint)
        {
        }

        protected LimitedWaypointsPath(Vector2 spawningPoint, Vector2 endPoint) : base(spawningPoint)
        {
        }

        public override Waypoint GetWaypoint(int index)
        {
            // On an empty list, Count - 1 is -1 and the indexer throws.
            if (index >= Waypoints.Count)
                return Waypoints[Waypoints.Count - 1];
            return Waypoints[index];
        }

        /// <summary>
        /// Returns a fresh one-entry list holding the end point with no waiting time; the caller
        /// must assign it to Waypoints itself.
        /// </summary>
        protected virtual Waypoints SetWaypoint(Vector2 endPoint)
        {
            var waipoint = new Waypoints();
            waipoint.Add(endPoint);
            return waipoint;
        }
    }
}
