/*
 * Transient path built with the fluent builder: from the start, straight to y = 0, then along 237
 * degrees for twice the distance to the lower limit. The angle and limits are mirrored when the
 * start is above zero.
 */
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Pathing.Builder;
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public class TriangleTransientPath : TransientPath
    {
        public TriangleTransientPath(SpawningAreas spawningArea) : base(spawningArea)
        {
            // The return value is not assigned, because the builder already appended into the list
            // created by Path, which Waypoints still references.
            GenerateWaypoints();
        }

        public TriangleTransientPath(Vector2 spawningPoint) : base(spawningPoint)
        {
            GenerateWaypoints();
        }

        protected override Waypoints GenerateWaypoints()
        {
            // Mirroring comes first so that GoDownTransient uses the chosen referencial: in the
            // inverted one, 237° becomes 123° and the limit becomes yMax.
            return Builder
                .MirrorXIfRequired(StartingPoint)
                .From(StartingPoint)
                .GoToCenterY()
                .GoDownTransient(237f)
                .Waypoints;
        }
    }
}
