// Stand-in for the Unity engine (UnityEngine.BoxCollider2D): plain 2D physics by bounds, headless.
namespace UnityEngine
{
    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        internal override Vector3[] WorldPoints()
        {
            return Corners(offset, size);
        }
    }
}
