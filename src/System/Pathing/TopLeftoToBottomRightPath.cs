/*
 * Edge path cycling between the top-left and top-right corners of the waypoint area; both of its
 * waypoints lie on the top edge.
 */
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public class TopLeftoToBottomRightPath : EdgeWaypointsPath
    {
        public TopLeftoToBottomRightPath(SpawningAreas spawningArea) : base(spawningArea)
        {
            Waypoints = GenerateWaypoints();
        }

        public TopLeftoToBottomRightPath(Vector2 spawningPoint) : base(spawningPoint)
        {
            Waypoints = GenerateWaypoints();
        }

        protected sealed override Waypoints GenerateWaypoints()
        {
            var waypoints = new Waypoints();

            waypoints.Add(GetTopLeft());
            waypoints.Add(GetTopRight());

            return waypoints;
        }
    }
}
