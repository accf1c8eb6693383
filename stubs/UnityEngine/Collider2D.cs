// Stand-in for the Unity engine (UnityEngine.Collider2D): plain 2D physics by bounds, headless.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        public Vector2 offset { get; set; }

        public bool usedByEffector { get; set; }

        public Rigidbody2D attachedRigidbody
        {
            get { return gameObject.GetComponentInParent<Rigidbody2D>(); }
        }

        // The world-space box around the shape.
        public Bounds bounds
        {
            get
            {
                var points = WorldPoints();
                var b = new Bounds(points[0], Vector3.zero);
                foreach (var p in points) b.Encapsulate(p);
                return b;
            }
        }

        // The shape's outline points in world space (a box's corners; a polygon's points).
        internal virtual Vector3[] WorldPoints()
        {
            return new[] { transform.TransformPoint(offset) };
        }

        internal Vector3[] Corners(Vector2 center, Vector2 size)
        {
            var h = size * 0.5f;
            return new[]
            {
                transform.TransformPoint(new Vector2(center.x - h.x, center.y - h.y)),
                transform.TransformPoint(new Vector2(center.x + h.x, center.y - h.y)),
                transform.TransformPoint(new Vector2(center.x + h.x, center.y + h.y)),
                transform.TransformPoint(new Vector2(center.x - h.x, center.y + h.y))
            };
        }
    }
}
