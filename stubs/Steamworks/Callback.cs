// Stand-in for Steamworks.NET's Callback<T>: a registered listener for a Steam event of type T,
// delivered by SteamAPI.RunCallbacks until it is unregistered.
using System;

namespace Steamworks
{
    public sealed class Callback<T>
    {
        public delegate void DispatchDelegate(T param);

        private readonly DispatchDelegate _func;
        private readonly Action<object> _listener;

        private Callback(DispatchDelegate func)
        {
            _func = func;
            _listener = payload =>
            {
                if (payload is T)
                    _func((T)payload);
            };
            SteamAPI.AddCallback(_listener);
        }

        public static Callback<T> Create(DispatchDelegate func)
        {
            return new Callback<T>(func);
        }

        public void Unregister()
        {
            SteamAPI.RemoveCallback(_listener);
        }
    }
}
