// Stand-in for the Unity engine (UnityEngine.UI.Outline): a plain headless replacement, not the engine.
namespace UnityEngine.UI
{
    public class Outline : Shadow
    {
    }
}
