/*
 * Path with a single waypoint held in a settable property and returned for every index, so the
 * target changes by assigning Waypoint rather than by advancing an index. It starts at (0, 0) and
 * generates an empty list.
 */
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public class MirrorPath : Path
    {
        public Transform Player;
        const float ArrivingDistance = 0.5f;
        private Waypoint _waypoint;

        public Waypoint Waypoint
        {
            get => _waypoint;
            set => _waypoint = value;
        }

        public override Waypoint GetWaypoint(int index)
        {
            return _waypoint;
        }

        public override bool CheckArrival(Vector2 position, int index)
        {
            // Arrival means being within 0.5 units; while Waypoint is still null, reading its
            // Position throws.
            return (position - GetWaypoint(index).Position).magnitude < ArrivingDistance;
        }

        public override Vector2 GetStartingPoint()
        {
            return default(Vector2);
        }

        protected override Waypoints GenerateWaypoints()
        {
            return new Waypoints();
        }
    }
}
