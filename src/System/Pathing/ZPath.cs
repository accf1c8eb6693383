/*
 * Edge path visiting top-left, top-right, bottom-left and bottom-right to trace a Z; index
 * wrapping then leads from bottom-right back to top-left.
 */
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public class ZPath : EdgeWaypointsPath
    {
        public ZPath(SpawningAreas spawningArea) : base(spawningArea)
        {
            Waypoints = GenerateWaypoints();
        }

        public ZPath(Vector2 spawningPoint) : base(spawningPoint)
        {
            Waypoints = GenerateWaypoints();
        }

        protected sealed override Waypoints GenerateWaypoints()
        {
            return new Waypoints()
            {
                GetTopLeft(),
                GetTopRight(),
                GetBottomLeft(),
                GetBottomRight()
            };
        }
    }
}
