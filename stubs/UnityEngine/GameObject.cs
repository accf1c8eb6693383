// Stand-in for the Unity engine (UnityEngine.GameObject): a plain headless replacement, not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true;
        internal bool isAsset;
        internal bool keepOnLoad;
        internal int sceneHandle;
        private string objectTag = "Untagged";
        private int objectLayer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Headless.Runtime.Register(this);
            AddComponentRaw(typeof(Transform));
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public string tag
        {
            get { return objectTag; }
            // Any string is accepted here, whereas Unity throws when the tag is not defined in the
            // project.
            set { objectTag = value; }
        }

        public int layer
        {
            get { return objectLayer; }
            set
            {
                if (value < 0 || value > 31) Debug.LogError("A game object can only be in one layer. The layer needs to be in the range [0...31]");
                else objectLayer = value;
            }
        }

        public bool activeSelf
        {
            get { return selfActive; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (isAsset || destroyed || !selfActive) return false;
                var parent = transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public bool CompareTag(string value)
        {
            return objectTag == value;
        }

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            Headless.Runtime.SetActive(this, value);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                // Collider2D itself is a base that Unity cannot add; the object brings a concrete one.
                var required = require.m_Type0;
                if (GetComponent(required) == null && !required.IsAbstract && required != typeof(Collider2D)) AddComponent(required);
            }
            return AddComponentRaw(componentType);
        }

        // Adds the component without its required ones; a RectTransform takes the Transform's place.
        internal Component AddComponentRaw(Type componentType)
        {
            if (componentType == typeof(RectTransform) && components.Count > 0)
            {
                if (components[0] is RectTransform) return components[0];
                var rect = new RectTransform { owner = this };
                ((Transform)components[0]).MoveTo(rect);
                components[0] = rect;
                return rect;
            }
            var component = CreateComponent(componentType);
            component.owner = this;
            components.Add(component);
            Headless.Runtime.ComponentAdded(component);
            return component;
        }

        // A script whose only constructor has optional parameters is made with their defaults.
        private static Component CreateComponent(Type type)
        {
            const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            if (type.GetConstructor(flags, null, Type.EmptyTypes, null) != null) return (Component)Activator.CreateInstance(type, true);
            foreach (var ctor in type.GetConstructors(flags))
            {
                var parameters = ctor.GetParameters();
                if (Array.TrueForAll(parameters, p => p.IsOptional))
                    return (Component)ctor.Invoke(Array.ConvertAll(parameters, p => p.DefaultValue));
            }
            return (Component)Activator.CreateInstance(type, true);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
            {
                if (!c.destroyed && c is T) return (T)(object)c;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            var result = new List<T>();
            Collect(result, false, true);
            return result.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var result = new List<T>();
            Collect(result, includeInactive, false);
            return result.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            var all = GetComponentsInParent<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInParent<T>()
        {
            var result = new List<T>();
            for (var t = transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy && !isAsset) continue;
                foreach (var c in t.gameObject.components)
                {
                    if (!c.destroyed && c is T) result.Add((T)(object)c);
                }
            }
            return result.ToArray();
        }

        private void Collect<T>(List<T> result, bool includeInactive, bool selfOnly)
        {
            if (!selfOnly && !includeInactive && !activeInHierarchy && !isAsset) return;
            foreach (var c in components)
            {
                if (!c.destroyed && c is T) result.Add((T)(object)c);
            }
            if (selfOnly) return;
            foreach (var child in transform.children)
            {
                child.gameObject.Collect(result, includeInactive, false);
            }
        }

        public void SendMessage(string methodName)
        {
            Headless.Runtime.SendMessage(this, methodName, null, false);
        }

        public void SendMessage(string methodName, object value)
        {
            Headless.Runtime.SendMessage(this, methodName, value, true);
        }

    }
}
