/*
 * Transient path with one waypoint mirrored across x = 0 and doubled, keeping the start's height:
 * a start at (6, 2) heads to (-12, 2). A start at x = 0 yields its own position as the target.
 */
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public class LinearHorizontalTransientPath : TransientPath
    {
        public LinearHorizontalTransientPath(SpawningAreas spawningArea) : base(spawningArea)
        {
            Waypoints = GenerateWaypoints();
        }

        public LinearHorizontalTransientPath(Vector2 spawningPoint) : base(spawningPoint)
        {
            Waypoints = GenerateWaypoints();
        }

        protected sealed override Waypoints GenerateWaypoints()
        {
            var waypoints = new Waypoints();
            waypoints.Add(new Vector2(
                -StartingPoint.x * 2,
                StartingPoint.y
            ));
            return waypoints;
        }
    }
}
