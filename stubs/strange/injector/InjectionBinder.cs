// Stands in for the StrangeIoC framework: strange.extensions.injector.impl.InjectionBinder.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
    /// <summary>
    /// Bindings keyed by type and name. A binding gives its value, its singleton (built and injected on
    /// first use), or a new injected instance of its concrete type on every request.
    /// </summary>
    public class InjectionBinder : IInjectionBinder
    {
        private readonly Dictionary<BindingKey, InjectionBinding> _bindings = new Dictionary<BindingKey, InjectionBinding>();

        public InjectionBinder()
        {
            injector = new Injector(this);
        }

        public IInjector injector { get; private set; }

        /// <summary>The binder that CrossContext() moves bindings into; none for a plain binder.</summary>
        internal virtual InjectionBinder CrossContextTarget { get { return null; } }

        public IInjectionBinding Bind<T>()
        {
            return Bind(typeof(T));
        }

        public IInjectionBinding Bind(Type key)
        {
            var binding = new InjectionBinding(this, key);
            Index(binding);
            return binding;
        }

        public T GetInstance<T>()
        {
            return (T)GetInstance(typeof(T), null);
        }

        public object GetInstance(Type key)
        {
            return GetInstance(key, null);
        }

        public virtual object GetInstance(Type key, object name)
        {
            var binding = GetBinding(key, name) as InjectionBinding;
            if (binding == null)
                throw new InjectionException("No binding for " + key.FullName + (name == null ? "" : " named " + name));
            return Resolve(binding, key);
        }

        public virtual IInjectionBinding GetBinding(Type key, object name)
        {
            InjectionBinding binding;
            _bindings.TryGetValue(new BindingKey(key, name), out binding);
            return binding;
        }

        /// <summary>Builds what a binding gives, injecting through this binder.</summary>
        protected object Resolve(InjectionBinding binding, Type key)
        {
            // A bound value is returned as given and never injected in this stub, while StrangeIoC
            // injects a bound value on its first request unless ToInject(false) was set.
            if (binding.HasValue)
                return binding.Value;
            if (binding.IsSingleton && binding.Value != null)
                return binding.Value;
            var type = binding.Concrete ?? binding.Keys[0];
            if (type.IsAbstract || type.IsInterface)
                throw new InjectionException("Binding for " + key.FullName + " names no concrete type");
            // This stub builds the instance only through its parameterless constructor, while
            // StrangeIoC's injector can also fill constructor parameters from its bindings.
            var instance = Activator.CreateInstance(type, true);
            // The singleton is kept before it is injected, so two singletons may inject each other.
            if (binding.IsSingleton)
                binding.Value = instance;
            injector.Inject(instance);
            return instance;
        }

        internal void Index(InjectionBinding binding)
        {
            foreach (var key in binding.Keys)
                _bindings[new BindingKey(key, binding.Name)] = binding;
        }

        internal void Unindex(InjectionBinding binding)
        {
            foreach (var key in binding.Keys)
            {
                var bindingKey = new BindingKey(key, binding.Name);
                InjectionBinding current;
                if (_bindings.TryGetValue(bindingKey, out current) && current == binding)
                    _bindings.Remove(bindingKey);
            }
        }

        private struct BindingKey : IEquatable<BindingKey>
        {
            private readonly Type _type;
            private readonly object _name;

            public BindingKey(Type type, object name)
            {
                _type = type;
                _name = name;
            }

            public bool Equals(BindingKey other)
            {
                return _type == other._type && Equals(_name, other._name);
            }

            public override bool Equals(object obj)
            {
                return obj is BindingKey && Equals((BindingKey)obj);
            }

            public override int GetHashCode()
            {
                return _type.GetHashCode() * 31 + (_name == null ? 0 : _name.GetHashCode());
            }
        }
    }
}
