// Stand-in for the Unity engine (UnityEngine.AnimatorStateInfo): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
    }
}
