// Stand-in for the Unity engine (UnityEngine.Cursor): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public sealed class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }
}
