/*
 * Path whose waypoint index wraps with modulo, so a follower loops through the list without end.
 */
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public abstract class CyclicWaypointsPath : WaypointsPath
    {
        protected CyclicWaypointsPath(SpawningAreas spawningArea) : base(spawningArea)
        {
        }

        protected CyclicWaypointsPath(Vector2 spawningPoint) : base(spawningPoint)
        {
        }

        /// <summary>
        /// With 3 waypoints, index 4 returns waypoint 1; an empty list makes the modulo divide by
        /// zero.
        /// </summary>
        public override Waypoint GetWaypoint(int index)
        {
            return Waypoints[index % Waypoints.Count];
        }
    }
}
