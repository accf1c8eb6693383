using System;

namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// A signal with one value that does its own work on Dispatch (DoDispatch), then tells its
    /// listeners.
    /// </summary>
    public abstract class IoSignal<T>
    {
        public event Action<T> Dispatched;

        public void Dispatch(T value)
        {
            DoDispatch(value);
            var handler = Dispatched;
            if (handler != null)
            {
                handler(value);
            }
        }

        protected abstract void DoDispatch(T value);
    }
}
