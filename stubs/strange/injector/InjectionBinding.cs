// Stands in for the StrangeIoC framework: strange.extensions.injector.impl.InjectionBinding.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
    public class InjectionBinding : IInjectionBinding
    {
        private readonly List<Type> _keys = new List<Type>();

        internal InjectionBinding(InjectionBinder binder, Type key)
        {
            Binder = binder;
            _keys.Add(key);
        }

        internal InjectionBinder Binder { get; set; }

        public IList<Type> Keys { get { return _keys; } }

        public object Name { get; private set; }

        /// <summary>The type that is built; the first key when To was not called.</summary>
        public Type Concrete { get; private set; }

        public bool IsSingleton { get; private set; }

        public bool HasValue { get; private set; }

        /// <summary>The value given, or the singleton once it is built.</summary>
        public object Value { get; internal set; }

        public IInjectionBinding Bind<T>()
        {
            if (!_keys.Contains(typeof(T)))
                _keys.Add(typeof(T));
            Binder.Index(this);
            return this;
        }

        public IInjectionBinding To<T>()
        {
            return To(typeof(T));
        }

        public IInjectionBinding To(Type type)
        {
            Concrete = type;
            return this;
        }

        public IInjectionBinding ToSingleton()
        {
            IsSingleton = true;
            return this;
        }

        public IInjectionBinding ToValue(object value)
        {
            HasValue = true;
            Value = value;
            return this;
        }

        public IInjectionBinding ToName(object name)
        {
            Binder.Unindex(this);
            Name = name;
            Binder.Index(this);
            return this;
        }

        public IInjectionBinding CrossContext()
        {
            var shared = Binder.CrossContextTarget;
            if (shared != null && shared != Binder)
            {
                Binder.Unindex(this);
                Binder = shared;
                Binder.Index(this);
            }
            return this;
        }
    }
}
