/*
 * Transient L-shaped path: a vertical move at the start's x to a random height, then a horizontal
 * move at that height out toward the side opposite the start.
 */
using Assets.Scripts.System.Helpers;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public class VerticalLTransientPath : TransientPath
    {
        public VerticalLTransientPath(SpawningAreas spawningArea) : base(spawningArea)
        {
            Waypoints = GenerateWaypoints();
        }

        public VerticalLTransientPath(Vector2 spawningPoint) : base(spawningPoint)
        {
            Waypoints = GenerateWaypoints();
        }

        protected sealed override Waypoints GenerateWaypoints()
        {
            float yPos = 0;

            // A start above zero scales yMin by a factor between -0.5 and 1: with yMin -5, a
            // factor of 0.6 gives -3 and a factor of -0.4 gives 2. The else branch does the same
            // with yMax.
            if (StartingPoint.y > 0)
            {
                yPos = PathHelpers.WaypointAreaLimits.yMin * RandomHelpers.Range(-0.5f, 1f);
            }
            else
            {
                yPos = PathHelpers.WaypointAreaLimits.yMax * RandomHelpers.Range(-0.5f, 1f);
            }

            var middle = new Waypoint
            {
                Position =
                {
                    x = StartingPoint.x,
                    y = yPos
                }
            };

            // xPos multiplies xMax: 2 for a start at or left of 0, -2 otherwise, so xMax 8 gives
            // an end x of 16 or -16.
            var xPos = 2f;
            if (StartingPoint.x > 0)
            {
                xPos = -2f;
            }

            var end = new Waypoint
            {
                Position =
                {
                    x = PathHelpers.WaypointAreaLimits.xMax * xPos,
                    y = middle.Position.y
                }
            };

            return new Waypoints(){middle, end};
        }
    }
}
