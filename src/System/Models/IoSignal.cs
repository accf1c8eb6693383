using System;

namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// A signal that does its own work on Dispatch (DoDispatch), then tells its listeners.
    /// </summary>
    public abstract class IoSignal
    {
        public event Action Dispatched;

        public void Dispatch()
        {
            DoDispatch();
            var handler = Dispatched;
            if (handler != null)
            {
                handler();
            }
        }

        protected abstract void DoDispatch();
    }
}
