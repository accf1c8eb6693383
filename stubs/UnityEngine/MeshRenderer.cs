// Stand-in for the Unity engine (UnityEngine.MeshRenderer): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
