// Stand-in for the Unity engine (UnityEngine.YieldInstruction): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
