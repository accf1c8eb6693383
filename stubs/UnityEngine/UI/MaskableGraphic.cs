// Stand-in for the Unity engine (UnityEngine.UI.MaskableGraphic): a plain headless replacement, not the engine.
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}
