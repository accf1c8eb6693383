// Stands in for the StrangeIoC framework: strange.extensions.injector.impl.Injector.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
    /// <summary>
    /// Sets every [Inject] property and field (public or not, declared on the type or its bases) from the
    /// binder, then calls the [PostConstruct] methods.
    /// </summary>
    public class Injector : IInjector
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private readonly IInjectionBinder _binder;

        public Injector(IInjectionBinder binder)
        {
            _binder = binder;
        }

        public object Inject(object target)
        {
            return Inject(target, null);
        }

        public object Inject(object target, IDictionary<Type, object> values)
        {
            if (target == null)
                return null;
            var types = new List<Type>();
            for (var type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
                types.Insert(0, type);

            foreach (var type in types)
            {
                foreach (var property in type.GetProperties(Members))
                {
                    var attribute = property.GetCustomAttribute<InjectAttribute>(false);
                    if (attribute == null || property.SetMethod == null)
                        continue;
                    property.SetValue(target, Find(property.PropertyType, attribute.Name, values));
                }
                foreach (var field in type.GetFields(Members))
                {
                    var attribute = field.GetCustomAttribute<InjectAttribute>(false);
                    if (attribute != null)
                        field.SetValue(target, Find(field.FieldType, attribute.Name, values));
                }
            }

            var called = new HashSet<MethodInfo>();
            foreach (var type in types)
            {
                foreach (var method in type.GetMethods(Members))
                {
                    if (method.GetParameters().Length != 0 || !method.IsDefined(typeof(PostConstructAttribute), true))
                        continue;
                    // An override is called once, as the most derived method.
                    var root = method.GetBaseDefinition();
                    if (!called.Add(root))
                        continue;
                    var derived = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(m => m.GetBaseDefinition() == root) ?? method;
                    derived.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
                }
            }
            return target;
        }

        private object Find(Type type, object name, IDictionary<Type, object> values)
        {
            object value;
            if (name == null && values != null && values.TryGetValue(type, out value))
                return value;
            return _binder.GetInstance(type, name);
        }
    }
}
