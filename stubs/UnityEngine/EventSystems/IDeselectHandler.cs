// Stand-in for the Unity engine (UnityEngine.EventSystems.IDeselectHandler): a plain headless replacement, not the engine.
namespace UnityEngine.EventSystems
{
    public interface IDeselectHandler
    {
        void OnDeselect(BaseEventData eventData);
    }
}
