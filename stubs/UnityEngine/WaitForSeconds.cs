// Stand-in for the Unity engine (UnityEngine.WaitForSeconds): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
