// Stand-in for the Unity engine: Object.Instantiate. Copies a GameObject tree with its components'
// serialized fields; references to objects inside the copied tree point at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Headless
{
    /// <summary>
    /// A null value stays null in the copy, even for a serialized array, List or [Serializable]
    /// class field; Unity's Instantiate gives such a field an empty array, an empty list or a new
    /// default instance instead.
    /// </summary>
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation, bool worldSpace)
        {
            if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var sourceObject = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            if (sourceObject == null) return original.CloneShallow();

            var map = new Dictionary<object, object>();
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy;
            Runtime.Suspend();
            try
            {
                copy = CopyTree(sourceObject, map, pairs);
                copy.name = sourceObject.name + "(Clone)";
                foreach (var pair in pairs) CopyFields(pair.Key, pair.Value, map);
                var t = copy.transform;
                if (parent != null) t.SetParent(parent, worldSpace);
                if (position.HasValue) t.position = position.Value;
                if (rotation.HasValue) t.rotation = rotation.Value;
            }
            finally
            {
                Runtime.Resume();
            }
            return original is GameObject ? (Object)copy : (Object)map[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var copy = new GameObject(source.name);
            copy.selfActive = source.selfActive;
            copy.tag = source.tag;
            copy.layer = source.layer;
            map[source] = copy;
            foreach (var c in source.components)
            {
                if (c.destroyed) continue;
                Component dst;
                if (c is Transform)
                {
                    if (c.GetType() != typeof(Transform)) copy.AddComponent(c.GetType());
                    dst = copy.transform;
                    var st = (Transform)c;
                    dst.transform.localPosition = st.localPosition;
                    dst.transform.localRotation = st.localRotation;
                    dst.transform.localScale = st.localScale;
                }
                else
                {
                    dst = copy.AddComponentRaw(c.GetType());
                }
                var behaviour = c as Behaviour;
                if (behaviour != null) ((Behaviour)dst).isEnabled = behaviour.isEnabled;
                map[c] = dst;
                pairs.Add(new KeyValuePair<Component, Component>(c, dst));
            }
            foreach (var child in source.transform.children)
            {
                if (child.gameObject.destroyed) continue;
                var childCopy = CopyTree(child.gameObject, map, pairs);
                childCopy.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        private static void CopyFields(object source, object target, Dictionary<object, object> map, int depth = 0)
        {
            foreach (var f in Fields.Of(source.GetType()))
            {
                f.SetValue(target, Map(f.GetValue(source), map, depth));
            }
        }

        private static object Map(object value, Dictionary<object, object> map, int depth)
        {
            if (value == null) return null;
            object mapped;
            var o = value as Object;
            if (o != null) return map.TryGetValue(o, out mapped) ? mapped : o;
            var array = value as Array;
            if (array != null)
            {
                var result = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (var i = 0; i < array.Length; i++) result.SetValue(Map(array.GetValue(i), map, depth), i);
                return result;
            }
            var type = value.GetType();
            if (Fields.IsList(type))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value) list.Add(Map(item, map, depth));
                return list;
            }
            // Nested by-value classes are copied only up to 8 levels deep, and deeper ones share
            // the original's instance; Unity's serializer goes to a depth of 10.
            if (depth < 8 && Fields.IsByValueClass(type))
            {
                var copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, map, depth + 1);
                return copy;
            }
            return value;
        }
    }
}
