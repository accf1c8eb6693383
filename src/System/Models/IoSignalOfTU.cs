using System;

namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// A signal with two values that does its own work on Dispatch (DoDispatch), then tells its
    /// listeners. The second value may be left out (its default).
    /// </summary>
    public abstract class IoSignal<T, U>
    {
        public event Action<T, U> Dispatched;

        public void Dispatch(T first, U second = default(U))
        {
            DoDispatch(first, second);
            var handler = Dispatched;
            if (handler != null)
            {
                handler(first, second);
            }
        }

        protected abstract void DoDispatch(T first, U second);
    }
}
