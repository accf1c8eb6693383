// Stand-in for the Unity engine (UnityEngine.AsyncOperation): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        private bool done;

        public bool isDone
        {
            get { return done; }
        }

        internal void Complete()
        {
            if (done) return;
            done = true;
        }
    }
}
