using Assets.Scripts.System.Models;
using UnityEngine;

namespace Assets.Scripts.Unity.Helpers
{
    /// <summary>
    /// Random values drawn from the engine's generator.
    /// </summary>
    public static class RandomHelpers
    {
        /// <summary>
        /// An integer from min (included) to max (excluded).
        /// </summary>
        public static int Range(int min, int max)
        {
            return Random.Range(min, max);
        }

        /// <summary>
        /// A number from min to max, both included.
        /// </summary>
        public static float Range(float min, float max)
        {
            return Random.Range(min, max);
        }

        /// <summary>
        /// True one time in two.
        /// </summary>
        public static bool GetRandomBool()
        {
            return GetRandomBool(0.5f);
        }

        /// <summary>
        /// True with the given probability (0 to 1).
        /// </summary>
        public static bool GetRandomBool(float probability)
        {
            return Random.value < probability;
        }

        /// <summary>
        /// A number between the interval's start and end.
        /// </summary>
        public static float GetRandomFloat(Interval interval)
        {
            return Random.Range(interval.Start, interval.End);
        }

        /// <summary>
        /// An integer from 0 to 99.
        /// </summary>
        public static int GetRandomPercentage()
        {
            return Random.Range(0, 100);
        }

        public static Vector2 InsideUnitCircle()
        {
            return Random.insideUnitCircle;
        }
    }
}
