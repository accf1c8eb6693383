/*
 * Transient path shaped like a square wave: alternating horizontal and vertical segments that
 * cross the area from the side the start is on. UpdateParameters must run before
 * GenerateWaypoints, because it sets the direction signs from the start position and draws the
 * step width and height.
 */
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Models;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public class StepWaveHorizontalTransientPath : TransientPath
    {
        /// <summary>
        /// These defaults are replaced by UpdateParameters before any waypoint is generated.
        /// </summary>
        private float _stepWidth = 4f;
        private float _stepHeight = 2f;
        private float _minStepHeight = 2f;
        private Interval _stepWidthInterval = new Interval(2f, 6f);
        private int _verticalSign = 1;
        private int _horizontalSign = -1;

        public StepWaveHorizontalTransientPath(SpawningAreas spawningArea) : base(spawningArea)
        {
            UpdateParameters();
            Waypoints = GenerateWaypoints();
        }

        public StepWaveHorizontalTransientPath(Vector2 spawningPoint) : base(spawningPoint)
        {
            UpdateParameters();
            Waypoints = GenerateWaypoints();
        }

        protected sealed override Waypoints GenerateWaypoints()
        {
            var waypoints = new Waypoints();

            // Steps cover twice xMax divided by the width, plus 2, and the loop runs twice that:
            // xMax 8 with width 4 gives 2 + 4 = 6, so 12 iterations and 24 waypoints.
            var numSteps = 2 + Mathf.CeilToInt(PathHelpers.WaypointAreaLimits.xMax * 2 / _stepWidth);

            var lastPoint = StartingPoint;
            for (int i = 0; i < numSteps * 2; i++)
            {
                var horizontalPoint = new Waypoint
                {
                    Position =
                    {
                        x = lastPoint.x + _horizontalSign * _stepWidth,
                        y = lastPoint.y
                    }
                };

                // It shares horizontalPoint's x, so each iteration draws a flat segment followed
                // by a vertical one at its end.
                var verticalPoint = new Waypoint
                {
                    Position =
                    {
                        x = lastPoint.x + _horizontalSign * _stepWidth,
                        y = lastPoint.y + _verticalSign * _stepHeight
                    }
                };
                // Flipping the sign on every iteration alternates up and down, bringing y back to
                // the starting height every two iterations.
                _verticalSign *= -1;

                waypoints.Add(horizontalPoint);
                waypoints.Add(verticalPoint);

                lastPoint = verticalPoint.Position;
            }

            return waypoints;
        }

        private void UpdateParameters()
        {
            // A start left of 0 flips the direction to rightward; otherwise the default -1 keeps
            // it moving left.
            if (StartingPoint.x < 0)
            {
                _horizontalSign *= -1;
            }

            // A start above zero steps downward first, with a height drawn between 2 and the
            // distance to yMin: start y 3 with yMin -5 gives a range of 2 to 8.
            if (StartingPoint.y > 0)
            {
                _verticalSign *= -1;
                _stepHeight = RandomHelpers.Range(_minStepHeight, Mathf.Abs(PathHelpers.WaypointAreaLimits.yMin - StartingPoint.y));
            }
            else
            {
                _stepHeight = RandomHelpers.Range(_minStepHeight, Mathf.Abs(PathHelpers.WaypointAreaLimits.yMax - StartingPoint.y));
            }

            _stepWidth = RandomHelpers.Range(_stepWidthInterval.Start, _stepWidthInterval.End);
        }
    }
}
