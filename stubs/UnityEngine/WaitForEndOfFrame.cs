// Stand-in for the Unity engine (UnityEngine.WaitForEndOfFrame): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
