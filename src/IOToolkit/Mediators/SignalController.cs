/*
 * Attaches handlers to IoSignal instances and records, for each one, a closure that detaches the
 * same delegate, so RemoveAll undoes every subscription made through this object.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.IOToolkit.Mediators
{
    /// <summary>
    /// Subscribes handlers to signals and keeps them, so that all are removed together.
    /// </summary>
    public class SignalController
    {
        private readonly List<Action> _unsubscribers = new List<Action>();

        public SignalController WithSignal(IoSignal signal, Action handler)
        {
            signal.Dispatched += handler;
            // The closure holds this signal and this handler, so exactly this pair is removed,
            // whatever WithSignal calls follow.
            _unsubscribers.Add(() => signal.Dispatched -= handler);
            return this;
        }

        public SignalController WithSignal<T>(IoSignal<T> signal, Action<T> handler)
        {
            signal.Dispatched += handler;
            _unsubscribers.Add(() => signal.Dispatched -= handler);
            return this;
        }

        public void RemoveAll()
        {
            foreach (var unsubscribe in _unsubscribers)
            {
                unsubscribe();
            }

            // Clearing the list makes a second RemoveAll do nothing.
            _unsubscribers.Clear();
        }
    }
}
