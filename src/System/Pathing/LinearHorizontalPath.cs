/*
 * Cyclic path moving horizontally at the starting height between the world's left edge and 90% of
 * its right edge; index wrapping sends it back and forth.
 */
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public class LinearHorizontalPath : CyclicWaypointsPath
    {
        public LinearHorizontalPath(SpawningAreas spawningArea) : base(spawningArea)
        {
            Waypoints = GenerateWaypoints();
        }

        public LinearHorizontalPath(Vector2 spawningPoint) : base(spawningPoint)
        {
            Waypoints = GenerateWaypoints();
        }

        protected sealed override Waypoints GenerateWaypoints()
        {
            var waypoints = new Waypoints();

            // WorldSize.x serves as the half-width: a value of 10 gives a run from x -10 to x 9.
            waypoints.Add(new Vector2(-ScreenHelpers.WorldSize.x, StartingPoint.y));
            waypoints.Add(new Vector2(ScreenHelpers.WorldSize.x * 0.9f, StartingPoint.y));

            return waypoints;
        }
    }
}
