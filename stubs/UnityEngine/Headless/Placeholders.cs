// Stand-in for the Unity engine: the scene and prefab data that is not written. Every serialized
// engine-object field that nothing set gets a blank placeholder of its own, and serialized arrays,
// lists and strings are empty, never null (as Unity stores them).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Headless
{
    internal static class Placeholders
    {
        // Past this many placeholders in one fill, fields of a type share one placeholder (a guard against runaway graphs).
        private const int Limit = 2000;

        // A placeholder's object, with the components that led to it: a field whose type one of them
        // already has points back at it instead of making a new one, so reference cycles end.
        private sealed class Item
        {
            public GameObject Go;
            public List<Component> Chain;
        }

        private sealed class Pass
        {
            public readonly Queue<Item> Work = new Queue<Item>();
            public readonly Dictionary<Type, Component> Shared = new Dictionary<Type, Component>();
            public int Made;
        }

        internal static void Fill(List<GameObject> roots)
        {
            var pass = new Pass();
            foreach (var root in roots) Enqueue(root, new List<Component>(), pass);
            while (pass.Work.Count > 0)
            {
                var item = pass.Work.Dequeue();
                foreach (var c in item.Go.components.ToArray())
                {
                    if (c is MonoBehaviour) FillFields(c, item, pass, 0);
                }
            }
        }

        private static void Enqueue(GameObject go, List<Component> chain, Pass pass)
        {
            pass.Work.Enqueue(new Item { Go = go, Chain = chain });
            foreach (var child in go.transform.children) Enqueue(child.gameObject, chain, pass);
        }

        private static void FillFields(object target, Item item, Pass pass, int depth)
        {
            foreach (var f in Fields.Of(target.GetType()))
            {
                if (!Fields.IsSerialized(f) || !ReferenceEquals(f.GetValue(target), null)) continue;
                var type = f.FieldType;
                object value = null;
                if (type == typeof(string)) value = string.Empty;
                else if (type.IsArray) value = Array.CreateInstance(type.GetElementType(), 0);
                else if (Fields.IsList(type)) value = Activator.CreateInstance(type);
                else if (typeof(Object).IsAssignableFrom(type)) value = MakeFor(type, f.Name, item, pass);
                else if (depth < 4 && Fields.IsByValueClass(type))
                {
                    value = Activator.CreateInstance(type, true);
                    FillFields(value, item, pass, depth + 1);
                }
                if (value != null) f.SetValue(target, value);
            }
        }

        private static Object MakeFor(Type type, string name, Item item, Pass pass)
        {
            if (typeof(Component).IsAssignableFrom(type))
            {
                var earlier = item.Chain.FirstOrDefault(type.IsInstanceOfType);
                if (earlier != null) return earlier;
                Component shared;
                if (pass.Made >= Limit && pass.Shared.TryGetValue(type, out shared)) return shared;
            }
            pass.Made++;
            var made = Make(type, name, item.Go);
            var component = made as Component;
            if (component != null)
            {
                pass.Shared[type] = component;
                Enqueue(component.gameObject, new List<Component>(item.Chain) { component }, pass);
            }
            return made;
        }

        // A blank object of the asked type: a GameObject, a GameObject holding the component (a child of
        // owner), or a blank asset.
        internal static Object Make(Type type, string name, GameObject owner)
        {
            if (type.IsAbstract || type == typeof(Object)) return null;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var go = new GameObject(name);
                if (owner != null) go.transform.SetParent(owner.transform, false);
                if (type == typeof(GameObject)) return go;
                var component = type == typeof(Transform) ? go.transform : go.AddComponent(type);
                if (component is UI.Button)
                {
                    // The shape the editor gives a new button: an Image beside it and a Text label child.
                    if (go.GetComponent<UI.Image>() == null) go.AddComponent<UI.Image>();
                    var label = new GameObject("Text");
                    label.transform.SetParent(go.transform, false);
                    label.AddComponent<UI.Text>();
                }
                return component;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return ScriptableObject.CreateInstance(type);
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
    }
}
