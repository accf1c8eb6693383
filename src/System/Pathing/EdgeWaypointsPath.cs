/*
 * Cyclic path base offering the corners and edge midpoints of PathHelpers.WaypointAreaLimits, from
 * which subclasses assemble their waypoint lists. Middle positions take 0 on the relevant axis
 * rather than the midpoint of the limits, so they fall at the area's centre only when the limits
 * are centred on the origin.
 */
using Assets.Scripts.System.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public abstract class EdgeWaypointsPath : CyclicWaypointsPath
    {
        protected EdgeWaypointsPath(SpawningAreas spawningArea) : base(spawningArea)
        {
        }

        protected EdgeWaypointsPath(Vector2 spawningPoint) : base(spawningPoint)
        {
        }

        public Vector2 GetTopRight()
        {
            return new Vector2(PathHelpers.WaypointAreaLimits.xMax, PathHelpers.WaypointAreaLimits.yMax);
        }

        public Vector2 GetTopMiddle()
        {
            return new Vector2(0, PathHelpers.WaypointAreaLimits.yMax);
        }

        public Vector2 GetTopLeft()
        {
            return new Vector2(PathHelpers.WaypointAreaLimits.xMin, PathHelpers.WaypointAreaLimits.yMax);
        }

        public Vector2 GetMiddleRight()
        {
            return new Vector2(PathHelpers.WaypointAreaLimits.xMax, 0);
        }

        public Vector2 GetMiddleMiddle()
        {
            return new Vector2(0, 0);
        }

        public Vector2 GetMiddleLeft()
        {
            return new Vector2(PathHelpers.WaypointAreaLimits.xMin, 0);
        }

        public Vector2 GetBottomRight()
        {
            return new Vector2(PathHelpers.WaypointAreaLimits.xMax, PathHelpers.WaypointAreaLimits.yMin);
        }

        public Vector2 GetBottomMiddle()
        {
            // The bottom edge here is taken as -yMax rather than yMin; the two agree only when the
            // area is symmetric about y = 0.
            return new Vector2(0, -PathHelpers.WaypointAreaLimits.yMax);
        }

        public Vector2 GetBottomLeft()
        {
            return new Vector2(PathHelpers.WaypointAreaLimits.xMin, PathHelpers.WaypointAreaLimits.yMin);
        }
    }
}
