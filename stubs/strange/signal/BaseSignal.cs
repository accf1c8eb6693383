// Stands in for the StrangeIoC framework: strange.extensions.signal.impl.BaseSignal.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
    /// <summary>
    /// What every signal shares: listeners that take the dispatched values untyped (the command binder
    /// is one), and the types of those values.
    /// </summary>
    public class BaseSignal
    {
        private readonly List<Action<BaseSignal, object[]>> _baseListeners = new List<Action<BaseSignal, object[]>>();

        public void AddBaseListener(Action<BaseSignal, object[]> listener)
        {
            if (!_baseListeners.Contains(listener))
                _baseListeners.Add(listener);
        }

        public void RemoveBaseListener(Action<BaseSignal, object[]> listener)
        {
            _baseListeners.Remove(listener);
        }

        /// <summary>The types of the values a dispatch carries, in order.</summary>
        public virtual Type[] GetTypes()
        {
            return Type.EmptyTypes;
        }

        protected void DispatchBase(object[] values)
        {
            foreach (var listener in _baseListeners.ToArray())
                listener(this, values);
        }

        /// <summary>Calls the listeners, then the once-listeners (which are dropped), then the base listeners.</summary>
        protected static void Call<TDelegate>(List<TDelegate> listeners, List<TDelegate> onceListeners, Action<TDelegate> call)
        {
            foreach (var listener in listeners.ToArray())
                call(listener);
            var once = onceListeners.ToArray();
            onceListeners.Clear();
            foreach (var listener in once)
                call(listener);
        }

        protected static void Add<TDelegate>(List<TDelegate> list, TDelegate listener)
        {
            if (listener != null && !list.Contains(listener))
                list.Add(listener);
        }
    }
}
