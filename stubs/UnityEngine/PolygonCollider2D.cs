// Stand-in for the Unity engine (UnityEngine.PolygonCollider2D): plain 2D physics by the polygon's bounds, headless.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class PolygonCollider2D : Collider2D
    {
        private List<Vector2[]> paths = new List<Vector2[]>
        {
            new[] { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) }
        };

        public int pathCount
        {
            get { return paths.Count; }
            set
            {
                while (paths.Count < value) paths.Add(new Vector2[0]);
                if (paths.Count > value) paths.RemoveRange(value, paths.Count - value);
            }
        }

        public void SetPath(int index, Vector2[] points)
        {
            if (index >= paths.Count) pathCount = index + 1;
            paths[index] = (Vector2[])points.Clone();
        }

        internal override Vector3[] WorldPoints()
        {
            // The points of every path are merged into one set, so separate paths are not kept
            // apart as Unity keeps them; when there are no points at all, the base method's result
            // is used.
            var all = paths.SelectMany(p => p).Select(p => transform.TransformPoint(p + offset)).ToArray();
            return all.Length > 0 ? all : base.WorldPoints();
        }
    }
}
