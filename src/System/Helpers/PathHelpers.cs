using System.Collections.Generic;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Helpers
{
    /// <summary>
    /// Where paths start and where their waypoints may lie, in world units around the screen
    /// centre (ScreenHelpers.WorldSize is half the screen).
    /// </summary>
    public static class PathHelpers
    {
        /// <summary>
        /// How far outside the screen, as a share of half the screen, a spawning area lies.
        /// </summary>
        private const float SpawnDistance = 1.2f;

        /// <summary>
        /// How much of a side, as a share of half the screen, a spawning area spans.
        /// </summary>
        private const float WideSpan = 0.9f;
        private const float NarrowSpan = 0.5f;

        private const float WaypointSpan = 0.8f;

        /// <summary>
        /// The part of the screen that waypoints are picked in.
        /// </summary>
        public static Rect WaypointAreaLimits
        {
            get
            {
                var size = ScreenHelpers.WorldSize;
                return Rect.MinMaxRect(-size.x * WaypointSpan, -size.y * WaypointSpan, size.x * WaypointSpan, size.y * WaypointSpan);
            }
        }

        public static void SetupStartingPoint(Path path, SpawningAreas spawningArea)
        {
            path.StartingPoint = GetPointIn(spawningArea);
        }

        public static void SetCustomStartingPoint(Path path, Vector2 startingPoint)
        {
            path.StartingPoint = startingPoint;
        }

        /// <summary>
        /// Gives every ship the same path.
        /// </summary>
        public static void AddPathToSpacecrafts(Path path, IEnumerable<Models.Spacecraft.Spacecraft> spacecrafts)
        {
            foreach (var spacecraft in spacecrafts)
            {
                spacecraft.EnemyConfiguration.Path = path;
            }
        }

        /// <summary>
        /// A random point of the area, just outside the screen.
        /// </summary>
        private static Vector2 GetPointIn(SpawningAreas area)
        {
            var size = ScreenHelpers.WorldSize;
            var right = size.x * SpawnDistance;
            var top = size.y * SpawnDistance;

            switch (area)
            {
                case SpawningAreas.RightSide:
                    return new Vector2(right, Along(size.y, -NarrowSpan, NarrowSpan));
                case SpawningAreas.LeftSide:
                    return new Vector2(-right, Along(size.y, -NarrowSpan, NarrowSpan));
                case SpawningAreas.RightUpperSide:
                    return new Vector2(right, Along(size.y, 0f, WideSpan));
                case SpawningAreas.RightLowerSide:
                    return new Vector2(right, Along(size.y, -WideSpan, 0f));
                case SpawningAreas.UpperRightSide:
                    return new Vector2(Along(size.x, 0f, WideSpan), top);
                case SpawningAreas.LowerRightSide:
                    return new Vector2(Along(size.x, 0f, WideSpan), -top);
                case SpawningAreas.LowerLeftSide:
                    return new Vector2(Along(size.x, -WideSpan, 0f), -top);
                case SpawningAreas.WideRightSide:
                    return new Vector2(right, Along(size.y, -WideSpan, WideSpan));
                case SpawningAreas.WideLeftSide:
                    return new Vector2(-right, Along(size.y, -WideSpan, WideSpan));
                case SpawningAreas.WideUpperSide:
                    return new Vector2(Along(size.x, -WideSpan, WideSpan), top);
                case SpawningAreas.WideLowerSide:
                    return new Vector2(Along(size.x, -WideSpan, WideSpan), -top);
                case SpawningAreas.WideLowerNegativeSide:
                    return new Vector2(Along(size.x, -WideSpan, 0f), -top);
                case SpawningAreas.WideLowerPositiveSide:
                    return new Vector2(Along(size.x, 0f, WideSpan), -top);
                default:
                    return GetPointIn(WideSides[Random.Range(0, WideSides.Length)]);
            }
        }

        private static readonly SpawningAreas[] WideSides =
        {
            SpawningAreas.WideRightSide,
            SpawningAreas.WideLeftSide,
            SpawningAreas.WideUpperSide,
            SpawningAreas.WideLowerSide
        };

        private static float Along(float halfSize, float from, float to)
        {
            return halfSize * Random.Range(from, to);
        }
    }
}
