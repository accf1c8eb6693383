// Stand-in for the Unity engine: the scene and prefab data that is not written. Every serialized
// engine-object field that nothing set gets a blank placeholder, and serialized arrays, lists and
// strings are empty, never null (as Unity stores them).
using System;
using System.Collections.Generic;

namespace UnityEngine.Headless
{
    internal static class Placeholders
    {
        internal static void Fill(List<GameObject> roots)
        {
            var shared = new Dictionary<Type, Component>();
            var work = new Queue<GameObject>();
            foreach (var root in roots) Enqueue(root, work);
            while (work.Count > 0)
            {
                var go = work.Dequeue();
                foreach (var c in go.components.ToArray())
                {
                    if (c is MonoBehaviour) FillFields(c, go, shared, work, 0);
                }
            }
        }

        private static void Enqueue(GameObject go, Queue<GameObject> work)
        {
            work.Enqueue(go);
            foreach (var child in go.transform.children) Enqueue(child.gameObject, work);
        }

        private static void FillFields(object target, GameObject owner, Dictionary<Type, Component> shared, Queue<GameObject> work, int depth)
        {
            foreach (var f in Fields.Of(target.GetType()))
            {
                if (!Fields.IsSerialized(f) || !ReferenceEquals(f.GetValue(target), null)) continue;
                var type = f.FieldType;
                object value = null;
                if (type == typeof(string)) value = string.Empty;
                else if (type.IsArray) value = Array.CreateInstance(type.GetElementType(), 0);
                else if (Fields.IsList(type)) value = Activator.CreateInstance(type);
                else if (typeof(Object).IsAssignableFrom(type)) value = Make(type, f.Name, owner, shared, work);
                else if (depth < 4 && Fields.IsByValueClass(type))
                {
                    value = Activator.CreateInstance(type, true);
                    FillFields(value, owner, shared, work, depth + 1);
                }
                if (value != null) f.SetValue(target, value);
            }
        }

        // A blank object of the asked type: a GameObject, a GameObject holding the component, or a blank asset.
        internal static Object Make(Type type, string name, GameObject owner, Dictionary<Type, Component> shared, Queue<GameObject> work)
        {
            if (type.IsAbstract || type == typeof(Object)) return null;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                // A script placed in the scene is found by every field of its type; the engine's
                // own components (buttons, texts, images) are one a field.
                var isScript = type.Namespace == null || !type.Namespace.StartsWith("UnityEngine");
                Component existing;
                if (isScript && shared != null && shared.TryGetValue(type, out existing)) return existing;
                var go = new GameObject(name);
                if (owner != null)
                {
                    // Within a UI tree every object is laid out by a RectTransform.
                    if (owner.transform is RectTransform) go.AddComponent<RectTransform>();
                    go.transform.SetParent(owner.transform, false);
                }
                if (type == typeof(GameObject)) return go;
                var component = type == typeof(Transform) ? go.transform : go.AddComponent(type);
                // A blank button, as the engine makes one, carries its label.
                if (type == typeof(UI.Button)) Make(typeof(UI.Text), "Text", go, null, null);
                if (isScript && shared != null) shared[type] = component;
                if (work != null) work.Enqueue(go);
                return component;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return ScriptableObject.CreateInstance(type);
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
    }
}
