/*
 * Base for all paths, holding the starting point, the Waypoints list and a builder created over
 * that same list. Subclasses supply waypoint lookup, arrival checks and generation.
 */
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public abstract class Path
    {
        private Vector2 _startingPoint;
        /// <summary>
        /// The builder writes into this initial list; a subclass that assigns a new list to
        /// Waypoints leaves the builder filling the old one.
        /// </summary>
        public Waypoints Waypoints = new Waypoints();

        protected Builder.PathWaypointBuilder Builder;

        public abstract Waypoint GetWaypoint(int index);
        public abstract bool CheckArrival(Vector2 position, int index);
        public abstract Vector2 GetStartingPoint();

        protected Path()
        {
            // Runs before any derived constructor body, so the builder already exists when
            // subclasses call GenerateWaypoints.
            Builder = new Builder.PathWaypointBuilder(this, Waypoints);
        }

        protected abstract Waypoints GenerateWaypoints();

        /// <summary>
        /// Set to true by TransientPath's constructors and left false otherwise.
        /// </summary>
        public bool IsTransient { get; set; }

        /// <summary>
        /// Where this Path begins on the screen.
        /// </summary>
        public Vector2 StartingPoint
        {
            get => _startingPoint;
            set => _startingPoint = value;
        }

        public bool LookAtTarget { get; set; }
    }
}
