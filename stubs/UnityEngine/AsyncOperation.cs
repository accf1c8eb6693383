// Stand-in for the Unity engine (UnityEngine.AsyncOperation): a plain headless replacement, not the engine.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        private bool done;

        public bool isDone
        {
            get { return done; }
        }

        public float progress
        {
            get { return done ? 1f : allowSceneActivation ? 0f : 0.9f; }
        }

        public bool allowSceneActivation { get; set; } = true;

        public int priority { get; set; }

        public event Action<AsyncOperation> completed;

        internal void Complete()
        {
            if (done) return;
            done = true;
            if (completed != null) completed(this);
        }
    }
}
