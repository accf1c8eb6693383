// Stand-in for the Unity engine (UnityEngine.Space): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }
}
