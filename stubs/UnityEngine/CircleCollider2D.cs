// Stand-in for the Unity engine (UnityEngine.CircleCollider2D): plain 2D physics, headless.
namespace UnityEngine
{
    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal Vector2 WorldCenter
        {
            get { return transform.TransformPoint(offset); }
        }

        internal float WorldRadius
        {
            get
            {
                var s = transform.lossyScale;
                return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
            }
        }

        internal override Vector3[] WorldPoints()
        {
            var c = (Vector3)WorldCenter;
            var r = WorldRadius;
            return new[] { c + new Vector3(-r, -r), c + new Vector3(r, r) };
        }
    }
}
