// Stand-in for the Unity engine (UnityEngine.EventSystems.ISubmitHandler): a plain headless replacement, not the engine.
namespace UnityEngine.EventSystems
{
    public interface ISubmitHandler
    {
        void OnSubmit(BaseEventData eventData);
    }
}
