// Stand-in for the Unity engine (UnityEngine.GL): a plain headless replacement, not the engine; nothing is drawn.
namespace UnityEngine
{
    public sealed class GL
    {
        public static bool invertCulling { get; set; }
    }
}
