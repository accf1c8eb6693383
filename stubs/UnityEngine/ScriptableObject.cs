// Stand-in for the Unity engine (UnityEngine.ScriptableObject): a plain headless replacement, not the engine.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            var instance = (ScriptableObject)Activator.CreateInstance(type, true);
            Headless.Messages.Call(instance, "Awake");
            Headless.Messages.Call(instance, "OnEnable");
            return instance;
        }
    }
}
