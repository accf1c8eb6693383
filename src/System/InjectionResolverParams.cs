using System;
using System.Collections.Generic;
using strange.extensions.injector.api;

namespace Assets.Scripts.System
{
    /// <summary>
    /// The types an injected collection holds one instance of, and the binder that builds them.
    /// </summary>
    public class InjectionResolverParams
    {
        public InjectionResolverParams(IEnumerable<Type> types, IInjectionBinder injectionBinder)
        {
            Types = new List<Type>(types);
            InjectionBinder = injectionBinder;
        }

        public List<Type> Types { get; private set; }

        public IInjectionBinder InjectionBinder { get; private set; }
    }
}
