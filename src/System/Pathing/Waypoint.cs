/*
 * Waypoints is a list of Waypoint with an extra Add overload that takes a raw position and an
 * optional waiting time. Waypoint is a mutable class holding a Vector2 position and a waiting
 * time.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public class Waypoints : List<Waypoint>
    {
        public Waypoints()
        {
        }

        /// <summary>
        /// Lets callers append a Vector2 directly; Add(Waypoint) from the base list still serves
        /// collection initializers that pass Waypoint objects.
        /// </summary>
        public void Add(Vector2 waypointPosition, float waitingTime = 0f)
        {
            base.Add(new Waypoint
            {
                Position = waypointPosition,
                WaitingTime = waitingTime
            });
        }
    }

    public class Waypoint
    {
        public Vector2 Position;
        public float WaitingTime;
    }
}
