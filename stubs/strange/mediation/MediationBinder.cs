// Stands in for the StrangeIoC framework: strange.extensions.mediation.impl.MediationBinder.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    /// <summary>
    /// On a view's awakening: injects the view, then for each mediator type bound to the view's type
    /// adds that mediator to the view's GameObject, injects it (the view given for its own type) and calls
    /// OnRegister. On the view's destruction calls OnRemove and removes them.
    /// </summary>
    public class MediationBinder : IMediationBinder
    {
        private readonly IInjectionBinder _injectionBinder;
        private readonly Dictionary<Type, List<Type>> _bindings = new Dictionary<Type, List<Type>>();
        private readonly Dictionary<object, List<Mediator>> _mediators = new Dictionary<object, List<Mediator>>();

        public MediationBinder(IInjectionBinder injectionBinder)
        {
            _injectionBinder = injectionBinder;
        }

        public IMediationBinding Bind<T>()
        {
            List<Type> mediators;
            if (!_bindings.TryGetValue(typeof(T), out mediators))
                _bindings[typeof(T)] = mediators = new List<Type>();
            return new MediationBinding(mediators);
        }

        public void Trigger(MediationEvent evt, object view)
        {
            if (evt == MediationEvent.AWAKE)
                Mediate((Component)view);
            else
                Unmediate(view);
        }

        private void Mediate(Component view)
        {
            _injectionBinder.injector.Inject(view);
            var created = new List<Mediator>();
            List<Type> mediatorTypes;
            if (_bindings.TryGetValue(view.GetType(), out mediatorTypes))
            {
                var values = new Dictionary<Type, object> { { view.GetType(), view } };
                foreach (var mediatorType in mediatorTypes)
                {
                    var mediator = (Mediator)view.gameObject.AddComponent(mediatorType);
                    _injectionBinder.injector.Inject(mediator, values);
                    created.Add(mediator);
                    // Only OnRegister is called in this stub, while StrangeIoC's mediation binder
                    // also calls the mediator's PreRegister before injecting it.
                    mediator.OnRegister();
                }
            }
            if (created.Count > 0)
                _mediators[view] = created;
        }

        private void Unmediate(object view)
        {
            List<Mediator> mediators;
            if (!_mediators.TryGetValue(view, out mediators))
                return;
            _mediators.Remove(view);
            foreach (var mediator in mediators)
            {
                mediator.OnRemove();
                if (mediator != null)
                    UnityEngine.Object.Destroy(mediator);
            }
        }

        private class MediationBinding : IMediationBinding
        {
            private readonly List<Type> _mediators;

            public MediationBinding(List<Type> mediators)
            {
                _mediators = mediators;
            }

            public IMediationBinding To<T>()
            {
                if (!_mediators.Contains(typeof(T)))
                    _mediators.Add(typeof(T));
                return this;
            }
        }
    }
}
