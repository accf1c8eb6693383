// Stand-in for the Unity engine: which fields Unity serializes, for Instantiate and the placeholder fill.
using System;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable SYSLIB0050 // Unity's [Serializable]/[NonSerialized] rules read the metadata flags.

namespace UnityEngine.Headless
{
    internal static class Fields
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

        // Public or [SerializeField] instance fields of a script type; for the engine's own component types, all of their state.
        internal static FieldInfo[] Of(Type type)
        {
            FieldInfo[] result;
            if (cache.TryGetValue(type, out result)) return result;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component)
                 && t != typeof(Transform) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                var engineState = t.Assembly == typeof(Object).Assembly && !typeof(MonoBehaviour).IsAssignableFrom(t) && !IsSerializableClass(t);
                foreach (var f in t.GetFields(Flags))
                {
                    if (f.IsInitOnly || f.IsLiteral) continue;
                    if (engineState || IsSerialized(f)) list.Add(f);
                }
            }
            result = list.ToArray();
            cache[type] = result;
            return result;
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
            return IsSerializableType(f.FieldType);
        }

        internal static bool IsSerializableType(Type type)
        {
            // Arrays of arrays and lists of lists pass this test because only the element type is
            // checked; Unity does not serialize such nested collections.
            if (type.IsArray) return type.GetArrayRank() == 1 && IsSerializableType(type.GetElementType());
            if (IsList(type)) return IsSerializableType(type.GetGenericArguments()[0]);
            if (type.IsPrimitive || type.IsEnum || type == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(type)) return true;
            if (typeof(Delegate).IsAssignableFrom(type) || type.IsGenericType || type.IsAbstract || type.IsInterface) return false;
            return IsSerializableClass(type);
        }

        private static bool IsSerializableClass(Type type)
        {
            return (type.Attributes & TypeAttributes.Serializable) != 0;
        }

        internal static bool IsList(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
        }

        // A [Serializable] plain class that Unity stores by value (never null in a scene or prefab).
        internal static bool IsByValueClass(Type type)
        {
            return type.IsClass && !type.IsArray && type != typeof(string) && !typeof(Object).IsAssignableFrom(type)
                   && !typeof(Delegate).IsAssignableFrom(type) && !type.IsAbstract && IsSerializableClass(type) && !IsList(type)
                   && !type.IsGenericType && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }
    }
}
