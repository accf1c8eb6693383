using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    /// <summary>
    /// Moves along the vector from the start to the given waypoint and keeps going in that
    /// direction.
    /// </summary>
    public class LinearTransientPath : TransientPath
    {
        private readonly Vector2 _waypoint;

        public LinearTransientPath(SpawningAreas spawningArea, Vector2 waypoint) : base(spawningArea)
        {
            _waypoint = waypoint;
            Waypoints = GenerateWaypoints();
        }

        public LinearTransientPath(Vector2 spawningPoint, Vector2 waypoint) : base(spawningPoint)
        {
            _waypoint = waypoint;
            Waypoints = GenerateWaypoints();
        }

        protected sealed override Waypoints GenerateWaypoints()
        {
            var waypoints = new Waypoints();
            // Points are multiples 0.5, 1, 2 and 10 of (waypoint - start). They are added to
            // the start, so the line passes through the waypoint. Example: a difference of (2, 1)
            // gives offsets (1, 0.5), (2, 1), (4, 2) and (20, 10) from the start.
            waypoints.Add(StartingPoint + (_waypoint - StartingPoint) * 0.5f);
            waypoints.Add(StartingPoint + (_waypoint - StartingPoint));
            waypoints.Add(StartingPoint + (_waypoint - StartingPoint) * 2);
            waypoints.Add(StartingPoint + (_waypoint - StartingPoint) * 10);
            return waypoints;
        }
    }
}
