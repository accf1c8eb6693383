// Stands in for the StrangeIoC framework: strange.extensions.command.impl.SignalCommandBinder.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;

namespace strange.extensions.command.impl
{
    /// <summary>
    /// Binds a signal type to commands. The signal is taken from the injection binder (bound as a
    /// singleton when it is not bound yet); each dispatch builds every bound command, injects it (the
    /// dispatched values by their types) and executes it.
    /// </summary>
    public class SignalCommandBinder : ICommandBinder
    {
        private readonly IInjectionBinder _injectionBinder;

        public SignalCommandBinder(IInjectionBinder injectionBinder)
        {
            _injectionBinder = injectionBinder;
        }

        public ICommandBinding Bind<T>()
        {
            if (_injectionBinder.GetBinding(typeof(T), null) == null)
                _injectionBinder.Bind<T>().ToSingleton();
            var signal = (BaseSignal)_injectionBinder.GetInstance(typeof(T));
            return new SignalCommandBinding(_injectionBinder, signal);
        }

        private class SignalCommandBinding : ICommandBinding
        {
            private readonly IInjectionBinder _injectionBinder;
            private readonly BaseSignal _signal;
            private readonly List<Type> _commands = new List<Type>();
            private bool _once;

            public SignalCommandBinding(IInjectionBinder injectionBinder, BaseSignal signal)
            {
                _injectionBinder = injectionBinder;
                _signal = signal;
                _signal.AddBaseListener(Run);
            }

            public ICommandBinding To<T>()
            {
                _commands.Add(typeof(T));
                return this;
            }

            public ICommandBinding Once()
            {
                _once = true;
                return this;
            }

            private void Run(BaseSignal signal, object[] values)
            {
                if (_once)
                    _signal.RemoveBaseListener(Run);
                var types = signal.GetTypes();
                var injected = new Dictionary<Type, object>();
                for (var i = 0; i < types.Length && i < values.Length; i++)
                    injected[types[i]] = values[i];
                foreach (var type in _commands)
                {
                    var command = (ICommand)Activator.CreateInstance(type, true);
                    _injectionBinder.injector.Inject(command, injected);
                    command.Execute();
                }
            }
        }
    }
}
