/*
 * Transient path with one waypoint at the same x and the negated, doubled y: a start at (3, 5)
 * heads to (3, -10). A start at y = 0 yields its own position as the target.
 */
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public class LinearVerticalTransientPath : TransientPath
    {
        public LinearVerticalTransientPath(SpawningAreas spawningArea) : base(spawningArea)
        {
            Waypoints = GenerateWaypoints();
        }

        public LinearVerticalTransientPath(Vector2 spawningPoint) : base(spawningPoint)
        {
            Waypoints = GenerateWaypoints();
        }

        protected sealed override Waypoints GenerateWaypoints()
        {
            var waypoints = new Waypoints();
            waypoints.Add(new Vector2(
                StartingPoint.x,
                -StartingPoint.y * 2
            ));
            return waypoints;
        }
    }
}
