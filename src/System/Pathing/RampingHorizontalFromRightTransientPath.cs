/*
 * Transient path of three waypoints: a level run at the starting height to the ramp's start, a
 * diagonal ramp into the opposite vertical half, and a level run to twice xMin. The ramp
 * parameters come from the caller or from SetRandomParameters, and each constructor sets them
 * before GenerateWaypoints reads them.
 */
using Assets.Scripts.System.Helpers;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public class RampingHorizontalFromRightTransientPath : TransientPath
    {
        private float _rampStartX;
        private float _rampLenghtX;
        private float _rampEndY;

        public RampingHorizontalFromRightTransientPath(Vector2 spawningPoint, float rampStartX, float rampLenghtX,
            float rampEndY) : base(spawningPoint)
        {
            _rampStartX = rampStartX;
            _rampLenghtX = rampLenghtX;
            _rampEndY = rampEndY;
            Waypoints = GenerateWaypoints();
        }

        public RampingHorizontalFromRightTransientPath(SpawningAreas spawningArea) : base(spawningArea)
        {
            SetRandomParameters();
            Waypoints = GenerateWaypoints();
        }

        public RampingHorizontalFromRightTransientPath(Vector2 spawningPoint) : base(spawningPoint)
        {
            SetRandomParameters();
            Waypoints = GenerateWaypoints();
        }

        /// <summary>
        /// _rampEndY is a fraction of yMax, _rampStartX a fraction of xMax, and _rampLenghtX a
        /// leftward shift in world units.
        /// </summary>
        private void SetRandomParameters()
        {
            _rampEndY = RandomHelpers.Range(0.2f, 0.9f);
            _rampStartX = RandomHelpers.Range(0.1f, 0.4f);
            _rampLenghtX = RandomHelpers.Range(0f, 2f);
        }


        protected sealed override Waypoints GenerateWaypoints()
        {
            // Position is a struct field, and the nested initializer sets its x and y in place:
            // with xMax 8 and _rampStartX 0.25, the ramp starts at x 2.
            var rampingPoint = new Waypoint
            {
                Position = {y = StartingPoint.y, x = PathHelpers.WaypointAreaLimits.xMax * _rampStartX}
            };


            var rampingEndPoint = new Waypoint();
            // A start above zero ramps down to a negative height, otherwise up to a positive one:
            // yMax 5 with _rampEndY 0.6 gives -3 or 3.
            if (StartingPoint.y > 0)
            {
                rampingEndPoint.Position.y = -PathHelpers.WaypointAreaLimits.yMax * _rampEndY;
                // The ramp ends left of its start by _rampLenghtX: 2 - 1.5 gives x 0.5.
                rampingEndPoint.Position.x = rampingPoint.Position.x - _rampLenghtX;
            }
            else
            {
                rampingEndPoint.Position.y = PathHelpers.WaypointAreaLimits.yMax * _rampEndY;
                rampingEndPoint.Position.x = rampingPoint.Position.x - _rampLenghtX;
            }


            // The last leg stays at the ramp's end height and runs to twice xMin.
            var endingPoint = new Waypoint
            {
                Position =
                {
                    y = rampingEndPoint.Position.y,
                    x = PathHelpers.WaypointAreaLimits.xMin * 2
                }
            };

            return new Waypoints
            {
                rampingPoint,
                rampingEndPoint,
                endingPoint
            };
        }
    }
}
