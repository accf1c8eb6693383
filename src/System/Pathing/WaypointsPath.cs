/*
 * Base for paths driven by a waypoint list. The constructors place the starting point through
 * PathHelpers, and arrival means being within 0.5 units of the waypoint at the given index.
 */
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public abstract class WaypointsPath : Path
    {
        const float ArrivingDistance = 0.5f;

        /// <summary>
        /// Kept abstract so each subclass decides whether indexes wrap or clamp.
        /// </summary>
        public override abstract Waypoint GetWaypoint(int index);

        protected abstract override Waypoints GenerateWaypoints();

        protected WaypointsPath(SpawningAreas spawningArea)
        {
            Helpers.PathHelpers.SetupStartingPoint(this, spawningArea);
        }

        protected WaypointsPath(Vector2 spawningPoint)
        {
            Helpers.PathHelpers.SetCustomStartingPoint(this, spawningPoint);
        }


        /// <summary>
        /// Goes through GetWaypoint, so the index wraps or clamps exactly as the subclass resolves
        /// it.
        /// </summary>
        public override bool CheckArrival(Vector2 position, int index)
        {
            return (position - GetWaypoint(index).Position).magnitude < ArrivingDistance;
        }

        public override Vector2 GetStartingPoint()
        {
            return StartingPoint;
        }
    }
}
