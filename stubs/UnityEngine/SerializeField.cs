// Stand-in for the Unity engine (UnityEngine.SerializeField): a plain headless replacement, not the engine.
using System;

namespace UnityEngine
{
    public sealed class SerializeField : Attribute
    {
    }
}
