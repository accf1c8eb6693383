// Stand-in for the Unity engine (UnityEngine.Effector2D): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public class Effector2D : Behaviour
    {
        public int colliderMask { get; set; } = -1;
    }
}
