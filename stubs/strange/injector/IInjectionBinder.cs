// Stands in for the StrangeIoC framework: the injection binder's interfaces (strange.extensions.injector.api).
using System;
using System.Collections.Generic;
using strange.framework.api;

namespace strange.extensions.injector.api
{
    /// <summary>Holds bindings from a type (and an optional name) to what an injection of it receives.</summary>
    public interface IInjectionBinder : IInstanceProvider
    {
        IInjector injector { get; }

        IInjectionBinding Bind<T>();

        IInjectionBinding Bind(Type key);

        object GetInstance(Type key, object name);

        IInjectionBinding GetBinding(Type key, object name);
    }

    /// <summary>A binder that falls back to a binder shared by every context.</summary>
    public interface ICrossContextInjectionBinder : IInjectionBinder
    {
        IInjectionBinder CrossContextBinder { get; set; }
    }

    /// <summary>One binding: its keys, its name and what it gives.</summary>
    public interface IInjectionBinding
    {
        IInjectionBinding Bind<T>();

        IInjectionBinding To<T>();

        IInjectionBinding To(Type type);

        IInjectionBinding ToSingleton();

        IInjectionBinding ToValue(object value);

        IInjectionBinding ToName(object name);

        /// <summary>Moves the binding to the binder shared by every context.</summary>
        IInjectionBinding CrossContext();
    }

    /// <summary>Sets the [Inject] members of an object, then calls its [PostConstruct] methods.</summary>
    public interface IInjector
    {
        object Inject(object target);

        /// <summary>Injects, taking members of the given types from <paramref name="values"/> first.</summary>
        object Inject(object target, IDictionary<Type, object> values);
    }

    public class InjectionException : Exception
    {
        public InjectionException(string message) : base(message) { }
    }
}
