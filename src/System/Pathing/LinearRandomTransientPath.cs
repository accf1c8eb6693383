/*
 * Transient path with one distant waypoint: the negated start plus a random offset within the
 * world size on each axis, all scaled by 5.
 */
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public class LinearRandomTransientPath : TransientPath
    {
        public LinearRandomTransientPath(SpawningAreas spawningArea) : base(spawningArea)
        {
            Waypoints = GenerateWaypoints();
        }

        public LinearRandomTransientPath(Vector2 spawningPoint) : base(spawningPoint)
        {
            Waypoints = GenerateWaypoints();
        }

        protected sealed override Waypoints GenerateWaypoints()
        {
            var waypoints = new Waypoints();
            // Example: start (4, 1) with draws 2 and -1 gives ((-4 + 2) * 5, (-1 - 1) * 5) = (-10,
            // -10).
            waypoints.Add(new Vector2(
                (-StartingPoint.x + RandomHelpers.Range(-ScreenHelpers.WorldSize.x, ScreenHelpers.WorldSize.x)) * 5,
                (-StartingPoint.y + RandomHelpers.Range(-ScreenHelpers.WorldSize.y, ScreenHelpers.WorldSize.y)) * 5
            ));
            return waypoints;
        }
    }
}
