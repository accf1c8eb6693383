// Stand-in for the Unity engine (UnityEngine.Events.UnityEventBase): a plain headless replacement, not the engine.
// Keeps the listeners added at run time, in order; Invoke calls a snapshot, so listeners may change the list.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> _listeners = new List<Delegate>();

        protected void AddDelegate(Delegate call)
        {
            if (call != null)
                _listeners.Add(call);
        }

        protected void RemoveDelegate(Delegate call)
        {
            _listeners.RemoveAll(d => d.Equals(call));
        }

        protected Delegate[] Snapshot()
        {
            return _listeners.ToArray();
        }

        public void RemoveAllListeners()
        {
            _listeners.Clear();
        }
    }
}
