// Stand-in for the Unity engine (UnityEngine.EffectorForceMode2D): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public enum EffectorForceMode2D
    {
        Constant = 0,
        InverseLinear = 1,
        InverseSquared = 2
    }
}
