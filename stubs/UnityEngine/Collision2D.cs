// Stand-in for the Unity engine (UnityEngine.Collision2D): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }

    }
}
