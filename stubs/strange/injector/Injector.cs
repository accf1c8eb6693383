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
    /// binder, then calls the [PostConstruct] methods once the whole resolution is done.
    /// </summary>
    public class Injector : IInjector
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // Per thread, so that resolutions on other threads (parallel tests) never mix.
        [ThreadStatic] private static Queue<object> _pending;
        [ThreadStatic] private static int _depth;
        [ThreadStatic] private static bool _draining;

        private static Queue<object> Pending
        {
            get { return _pending ?? (_pending = new Queue<object>()); }
        }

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

            _depth++;
            try
            {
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
            }
            catch
            {
                // A failed resolution leaves nothing behind for the next one.
                if (_depth == 1 && !_draining)
                    Pending.Clear();
                throw;
            }
            finally
            {
                _depth--;
            }

            // The object's dependencies were queued while its members were set, so they come first.
            Pending.Enqueue(target);
            if (_depth == 0 && !_draining)
                Drain();
            return target;
        }

        /// <summary>
        /// Calls the [PostConstruct] methods of the objects injected in one resolution, once it is
        /// complete, an object's dependencies before the object. Objects built by those methods are
        /// queued behind them, so a method never sees a collection that is still being filled.
        /// </summary>
        private static void Drain()
        {
            _draining = true;
            try
            {
                while (Pending.Count > 0)
                    PostConstruct(Pending.Dequeue());
            }
            finally
            {
                _draining = false;
                Pending.Clear();
            }
        }

        private static void PostConstruct(object target)
        {
            var types = new List<Type>();
            for (var type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
                types.Insert(0, type);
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
