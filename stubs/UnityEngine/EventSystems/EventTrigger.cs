// Stand-in for the Unity engine (UnityEngine.EventSystems.EventTrigger): a plain headless replacement, not the engine.
// Each entry's callback runs when the event system sends its event type to this object.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Handles only select, deselect and submit here; Unity's EventTrigger also answers pointer,
    /// drag, scroll and other events.
    /// </summary>
    public class EventTrigger : MonoBehaviour, ISelectHandler, IDeselectHandler, ISubmitHandler
    {
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        public class Entry
        {
            /// <summary>
            /// Unity's Entry defaults to PointerEnter instead.
            /// </summary>
            public EventTriggerType eventID = EventTriggerType.Select;
            public TriggerEvent callback = new TriggerEvent();
        }

        private List<Entry> _triggers = new List<Entry>();

        public List<Entry> triggers
        {
            get { return _triggers ?? (_triggers = new List<Entry>()); }
            set { _triggers = value; }
        }

        private void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (var entry in triggers.ToArray())
                if (entry.eventID == id && entry.callback != null)
                    entry.callback.Invoke(eventData);
        }

        public virtual void OnSelect(BaseEventData eventData)
        {
            Execute(EventTriggerType.Select, eventData);
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
            Execute(EventTriggerType.Deselect, eventData);
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            Execute(EventTriggerType.Submit, eventData);
        }
    }
}
