// Stand-in for the Unity engine (UnityEngine.CursorLockMode): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public enum CursorLockMode
    {
        None = 0,
        Locked = 1,
        Confined = 2
    }
}
