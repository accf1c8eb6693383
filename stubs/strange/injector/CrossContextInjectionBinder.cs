// Stands in for the StrangeIoC framework: strange.extensions.injector.impl.CrossContextInjectionBinder.
using System;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
    /// <summary>
    /// A context's binder: its own bindings first, then those of the binder shared by every context.
    /// What a shared binding gives is built and injected through the binder that asks for it.
    /// </summary>
    public class CrossContextInjectionBinder : InjectionBinder, ICrossContextInjectionBinder
    {
        public IInjectionBinder CrossContextBinder { get; set; }

        internal override InjectionBinder CrossContextTarget { get { return CrossContextBinder as InjectionBinder; } }

        public override IInjectionBinding GetBinding(Type key, object name)
        {
            var binding = base.GetBinding(key, name);
            if (binding == null && CrossContextBinder != null)
                binding = CrossContextBinder.GetBinding(key, name);
            return binding;
        }
    }
}
