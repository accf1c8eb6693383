// Stand-in for the Unity engine (UnityEngine.PropertyAttribute): a plain headless replacement, not the engine.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public abstract class PropertyAttribute : Attribute
    {
    }
}
