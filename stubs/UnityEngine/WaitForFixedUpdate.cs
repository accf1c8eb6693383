// Stand-in for the Unity engine (UnityEngine.WaitForFixedUpdate): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }
}
