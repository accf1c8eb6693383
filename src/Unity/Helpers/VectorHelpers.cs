using UnityEngine;

namespace Assets.Scripts.Unity.Helpers
{
    public static class VectorHelpers
    {
        /// <summary>
        /// A random point inside the circle.
        /// </summary>
        public static Vector2 GetRandomPointInsideCircle(Vector2 center, float radius)
        {
            return center + Random.insideUnitCircle * radius;
        }

        /// <summary>
        /// Whether the point lies within tolerance world units of the segment from start to end.
        /// </summary>
        public static bool IsInLineSegment(Vector2 start, Vector2 point, Vector2 end, int tolerance)
        {
            var segment = end - start;
            var lengthSquared = segment.sqrMagnitude;
            var t = lengthSquared > 0f ? Mathf.Clamp01(Vector2.Dot(point - start, segment) / lengthSquared) : 0f;
            return Vector2.Distance(point, start + segment * t) <= tolerance;
        }
    }
}
