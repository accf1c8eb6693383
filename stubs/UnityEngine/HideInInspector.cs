// Stand-in for the Unity engine (UnityEngine.HideInInspector): a plain headless replacement, not the engine.
using System;

namespace UnityEngine
{
    public sealed class HideInInspector : Attribute
    {
    }
}
