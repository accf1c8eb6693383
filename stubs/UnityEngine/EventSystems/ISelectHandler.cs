// Stand-in for the Unity engine (UnityEngine.EventSystems.ISelectHandler): a plain headless replacement, not the engine.
namespace UnityEngine.EventSystems
{
    public interface ISelectHandler
    {
        void OnSelect(BaseEventData eventData);
    }
}
