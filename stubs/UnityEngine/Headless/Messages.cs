// Stand-in for the Unity engine: finds and calls MonoBehaviour message methods by name (private ones too), as Unity does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Headless
{
    internal static class Messages
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> cache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        // The most derived method of that name, preferring the given parameter count (0 or 1).
        internal static MethodInfo Find(Type type, string name, int preferredArgs = 0)
        {
            Dictionary<string, MethodInfo> byName;
            if (!cache.TryGetValue(type, out byName)) cache[type] = byName = new Dictionary<string, MethodInfo>();
            var key = preferredArgs == 0 ? name : name + "/1";
            MethodInfo found;
            if (byName.TryGetValue(key, out found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                foreach (var m in t.GetMethods(Flags))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    var count = m.GetParameters().Length;
                    if (count == preferredArgs) found = m;
                    else if (count <= 1 && found == null) found = m;
                }
            }
            byName[key] = found;
            return found;
        }

        // Calls the named method if the target has it; an exception is logged, as Unity does, and the frame goes on.
        internal static object Call(object target, string name, object arg = null, bool hasArg = false)
        {
            var method = Find(target.GetType(), name, hasArg || arg != null ? 1 : 0);
            if (method == null) return null;
            var parameters = method.GetParameters();
            try
            {
                return method.Invoke(target, parameters.Length == 0 ? null : new[] { hasArg || arg != null ? arg : DefaultOf(parameters[0].ParameterType) });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        private static object DefaultOf(Type type)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }
}
