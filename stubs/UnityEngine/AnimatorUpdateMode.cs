// Stand-in for the Unity engine (UnityEngine.AnimatorUpdateMode): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public enum AnimatorUpdateMode
    {
        Normal = 0,
        AnimatePhysics = 1,
        UnscaledTime = 2,
    }
}
