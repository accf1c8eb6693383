using UnityEngine;

namespace Assets.Scripts.Unity.Helpers
{
    public static class RectHelpers
    {
        /// <summary>
        /// A random point inside the rectangle.
        /// </summary>
        public static Vector2 GetRandomPoint(Rect rect)
        {
            return new Vector2(Random.Range(rect.xMin, rect.xMax), Random.Range(rect.yMin, rect.yMax));
        }
    }
}
