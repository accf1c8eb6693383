// Stand-in for the Unity engine (UnityEngine.EventSystems.EventTriggerType): a plain headless replacement, not the engine.
namespace UnityEngine.EventSystems
{
    public enum EventTriggerType
    {
        Select = 9,
        Deselect = 10,
        Submit = 15,
    }
}
