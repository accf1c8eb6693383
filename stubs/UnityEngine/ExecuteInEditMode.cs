// Stand-in for the Unity engine (UnityEngine.ExecuteInEditMode): a plain headless replacement, not the engine.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
