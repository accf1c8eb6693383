using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public class MockPath : Path
    {
        /// <summary>
        /// Path whose starting point is set through PathHelpers but which has no waypoints:
        /// GetWaypoint and GenerateWaypoints return null and CheckArrival is always false, so a
        /// follower never arrives.
        /// </summary>
        public MockPath(SpawningAreas spawningArea)
        {
            Helpers.PathHelpers.SetupStartingPoint(this, spawningArea);
        }

        public MockPath(Vector2 spawningPoint)
        {
            Helpers.PathHelpers.SetCustomStartingPoint(this, spawningPoint);
        }

        public override Waypoint GetWaypoint(int index)
        {
            return null;
        }

        public override bool CheckArrival(Vector2 position, int index)
        {
            return false;
        }

        public override Vector2 GetStartingPoint()
        {
            return StartingPoint;
        }

        protected override Waypoints GenerateWaypoints()
        {
            return null;
        }
    }
}
