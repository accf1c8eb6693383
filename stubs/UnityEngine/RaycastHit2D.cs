// Stand-in for the Unity engine (UnityEngine.RaycastHit2D): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider2D collider { get; internal set; }

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider != null;
        }
    }
}
