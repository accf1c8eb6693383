// Stand-in for the Unity engine (UnityEngine.EventSystems.BaseEventData): a plain headless replacement, not the engine.
// The selected object is the event system's current selection at the moment it is read.
namespace UnityEngine.EventSystems
{
    public class BaseEventData : AbstractEventData
    {
        private readonly EventSystem _eventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            _eventSystem = eventSystem;
        }

        public GameObject selectedObject
        {
            get { return _eventSystem.currentSelectedGameObject; }
            set { _eventSystem.SetSelectedGameObject(value); }
        }
    }
}
