// Stand-in for the Unity engine (UnityEngine.UI.Button): a plain headless replacement, not the engine.
// Submitting the selected button (EventSystem) runs onClick.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : Selectable, ISubmitHandler
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        private ButtonClickedEvent _onClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return _onClick ?? (_onClick = new ButtonClickedEvent()); }
            set { _onClick = value; }
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            if (IsActive())
                onClick.Invoke();
        }
    }
}
