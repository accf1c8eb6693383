/*
 * Builds a list of waypoints through chained calls, each appending a Waypoint to the shared list
 * it was given and remembering that point as the start of the next step. A Referencial pairs an
 * angle mapping with vertical limits. MirrorXIfRequired swaps it to a y-inverted one when the
 * start lies above y = 0, so it must run before GoDown to take effect. GoDown moves from the last
 * point along an angle for a distance derived from how far that point is from the referencial's
 * Down limit.
 */
using System;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Pathing.Builder
{
    public class PathWaypointBuilder
    {
        /// <summary>
        /// Pairs an angle transform with vertical limits; within this builder, GoDown reads only
        /// GetAngle and Down.
        /// </summary>
        private class Referencial
        {
            private readonly Func<float, float> _euler0;

            public float Down;

            public float Up;
            public float Right;
            public float Left;

            public Referencial(
                Func<float, float> euler0Gen,
                float down,
                float up,
                float right,
                float left
            )
            {
                _euler0 = euler0Gen;
                Down = down;
                Up = up;
                Right = right;
                Left = left;
            }

            public float GetAngle(float euler)
            {
                return _euler0(euler);
            }

            public static PathWaypointBuilder.Referencial Regular =
                new Referencial(
                    (a) => a,
                    PathHelpers.WaypointAreaLimits.yMin,
                    PathHelpers.WaypointAreaLimits.yMax,
                    PathHelpers.WaypointAreaLimits.xMax,
                    PathHelpers.WaypointAreaLimits.yMin
                );

            /// <summary>
            /// The angle map gives 360 - a, which reflects an angle across the x axis: 237 becomes
            /// 123. Down and Up swap to yMax and yMin.
            /// </summary>
            public static PathWaypointBuilder.Referencial YInverted =
                new Referencial(
                    (a) => 180 + (180 - a),
                    PathHelpers.WaypointAreaLimits.yMax,
                    PathHelpers.WaypointAreaLimits.yMin,
                    PathHelpers.WaypointAreaLimits.xMax,
                    PathHelpers.WaypointAreaLimits.yMin
                );
        }

        /// <summary>
        /// This is the same list object passed to the constructor, so appends here show up in the
        /// owning path's list.
        /// </summary>
        public Waypoints Waypoints;

        private PathWaypointBuilder.Referencial _referencial;
        /// <summary>
        /// Starts at (0, 0) until From sets it, so From should be the first step of a chain.
        /// </summary>
        private Vector2 _lastPoint;

        public PathWaypointBuilder(Path p, Waypoints waypoints)
        {
            Waypoints = waypoints;

            // Every builder starts in the regular referencial; only MirrorXIfRequired changes it.
            _referencial = Referencial.Regular;
        }

        public PathWaypointBuilder From(Vector2 point, float waitingTime = 0f)
        {
            return AddWaypoint(point, waitingTime);
        }

        private PathWaypointBuilder AddWaypoint(Vector2 point, float waitingTime = 0f)
        {
            _lastPoint = point;

            Waypoints.Add(new Waypoint() { Position = _lastPoint, WaitingTime = waitingTime });
            return this;
        }

        public PathWaypointBuilder GoToCenterY()
        {
            // Keeps x and drops y to 0 before appending, for example (6, 4) becomes (6, 0).
            _lastPoint = new Vector2(_lastPoint.x, 0f);
            return AddWaypoint(_lastPoint);
        }

        public PathWaypointBuilder GoDownVisible(
            float euler = 0f,
            bool randomDistance = false
        )
        {
            return GoDown(euler, 0f, randomDistance);
        }

        public PathWaypointBuilder GoDownTransient(float euler = 0f)
        {
            return GoDown(euler, -1f);
        }

        public PathWaypointBuilder GoDown(float euler = 0f, float distance = 0f, bool randomDistance = false)
        {
            // The angle goes through the referencial before conversion, while maxDist below uses
            // euler as given.
            float eulerRad = Mathf.Deg2Rad * _referencial.GetAngle(euler); // (angle° / 180*PI)
            // Vertical gap from the last point to the Down limit; it is negative when the point
            // sits below that limit, and Abs below keeps the distance positive.
            var yDiff = _lastPoint.y - _referencial.Down;

            //Find the next entity's position
            var maxDist = Mathf.Abs(yDiff / Mathf.Cos((270f - euler) * Mathf.Deg2Rad)); // h = a / cos(alpha)

            // Distance -1 asks for twice the reach, carrying the point past the limit.
            if (distance == -1)
            {
                distance = maxDist * 2;
            }

            // A random draw replaces any distance set so far, including the doubled one.
            if (randomDistance)
            {
                distance = RandomHelpers.Range(0, maxDist);
            }

            // Zero means exactly reaching the limit; this check runs after the random draw, so a
            // draw of 0 also lands here.
            if (distance == 0)
            {
                distance = maxDist;
            }

            Vector2 nextPos = _lastPoint + new Vector2(
                distance * Mathf.Cos(eulerRad),
                distance * Mathf.Sin(eulerRad)
            );

            return AddWaypoint(nextPos);
        }

        public PathWaypointBuilder MirrorXIfRequired(Vector2 startingPoint)
        {
            // Only ever switches to YInverted and never back, so the choice sticks for the
            // builder's life.
            if (startingPoint.y > 0)
                _referencial = Referencial.YInverted;

            return this;
        }
    }
}
