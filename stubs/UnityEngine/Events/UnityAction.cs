// Stand-in for the Unity engine (UnityEngine.Events.UnityAction): a plain headless replacement, not the engine.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);
}
