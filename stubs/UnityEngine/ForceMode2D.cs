// Stand-in for the Unity engine (UnityEngine.ForceMode2D): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force = 0,
        Impulse = 1
    }
}
