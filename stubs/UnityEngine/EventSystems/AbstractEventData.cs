// Stand-in for the Unity engine (UnityEngine.EventSystems.AbstractEventData): a plain headless replacement, not the engine.
namespace UnityEngine.EventSystems
{
    public abstract class AbstractEventData
    {
    }
}
