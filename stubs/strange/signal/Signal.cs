// Stands in for the StrangeIoC framework: strange.extensions.signal.impl.Signal and its typed forms.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
    /// <summary>A signal with no values.</summary>
    public class Signal : BaseSignal
    {
        private readonly List<Action> _listeners = new List<Action>();
        private readonly List<Action> _once = new List<Action>();

        public void AddListener(Action listener) { Add(_listeners, listener); }

        public void AddOnce(Action listener) { Add(_once, listener); }

        public void RemoveListener(Action listener)
        {
            _listeners.Remove(listener);
            _once.Remove(listener);
        }

        public void Dispatch()
        {
            Call(_listeners, _once, l => l());
            // Base listeners get an empty array from this stub, whereas StrangeIoC's no-value
            // Signal hands null to its base dispatch, so a base listener there receives no array
            // at all.
            DispatchBase(new object[0]);
        }
    }

    /// <summary>A signal with one value.</summary>
    public class Signal<T> : BaseSignal
    {
        private readonly List<Action<T>> _listeners = new List<Action<T>>();
        private readonly List<Action<T>> _once = new List<Action<T>>();

        public void AddListener(Action<T> listener) { Add(_listeners, listener); }

        public void AddOnce(Action<T> listener) { Add(_once, listener); }

        public void RemoveListener(Action<T> listener)
        {
            _listeners.Remove(listener);
            _once.Remove(listener);
        }

        public override Type[] GetTypes() { return new[] { typeof(T) }; }

        public void Dispatch(T type1)
        {
            Call(_listeners, _once, l => l(type1));
            DispatchBase(new object[] { type1 });
        }
    }

    /// <summary>A signal with two values.</summary>
    public class Signal<T, U> : BaseSignal
    {
        private readonly List<Action<T, U>> _listeners = new List<Action<T, U>>();
        private readonly List<Action<T, U>> _once = new List<Action<T, U>>();

        public void AddListener(Action<T, U> listener) { Add(_listeners, listener); }

        public void AddOnce(Action<T, U> listener) { Add(_once, listener); }

        public void RemoveListener(Action<T, U> listener)
        {
            _listeners.Remove(listener);
            _once.Remove(listener);
        }

        public override Type[] GetTypes() { return new[] { typeof(T), typeof(U) }; }

        public void Dispatch(T type1, U type2)
        {
            Call(_listeners, _once, l => l(type1, type2));
            DispatchBase(new object[] { type1, type2 });
        }
    }

    /// <summary>A signal with three values.</summary>
    public class Signal<T, U, V> : BaseSignal
    {
        private readonly List<Action<T, U, V>> _listeners = new List<Action<T, U, V>>();
        private readonly List<Action<T, U, V>> _once = new List<Action<T, U, V>>();

        public void AddListener(Action<T, U, V> listener) { Add(_listeners, listener); }

        public void AddOnce(Action<T, U, V> listener) { Add(_once, listener); }

        public void RemoveListener(Action<T, U, V> listener)
        {
            _listeners.Remove(listener);
            _once.Remove(listener);
        }

        public override Type[] GetTypes() { return new[] { typeof(T), typeof(U), typeof(V) }; }

        public void Dispatch(T type1, U type2, V type3)
        {
            Call(_listeners, _once, l => l(type1, type2, type3));
            DispatchBase(new object[] { type1, type2, type3 });
        }
    }
}
