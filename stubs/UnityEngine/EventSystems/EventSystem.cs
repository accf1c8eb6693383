// Stand-in for the Unity engine (UnityEngine.EventSystems.EventSystem): a plain headless replacement, not the engine.
// Keeps the selected object, sends Deselect/Select to the objects concerned when it changes, and on a
// "Submit" button press sends Submit to the selected object (a Button clicks).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> s_systems = new List<EventSystem>();

        private GameObject _currentSelected;
        private bool _selecting;

        public static EventSystem current
        {
            get
            {
                s_systems.RemoveAll(s => s == null);
                return s_systems.Count > 0 ? s_systems[0] : null;
            }
        }

        public GameObject currentSelectedGameObject
        {
            get { return _currentSelected; }
        }

        protected virtual void OnEnable()
        {
            s_systems.Add(this);
        }

        protected virtual void OnDisable()
        {
            s_systems.Remove(this);
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            if (_selecting)
            {
                Debug.LogError("Attempting to select " + selected + " while already selecting an object.");
                return;
            }
            _selecting = true;
            try
            {
                if (selected == _currentSelected)
                    return;
                Send<IDeselectHandler>(_currentSelected, h => h.OnDeselect(new BaseEventData(this)));
                _currentSelected = selected;
                Send<ISelectHandler>(_currentSelected, h => h.OnSelect(new BaseEventData(this)));
            }
            finally
            {
                _selecting = false;
            }
        }

        protected virtual void Update()
        {
            if (current != this)
                return;
            if (_currentSelected != null && Input.GetButtonDown("Submit"))
                Send<ISubmitHandler>(_currentSelected, h => h.OnSubmit(new BaseEventData(this)));
        }

        private static void Send<T>(GameObject target, System.Action<T> send) where T : class
        {
            if (target == null || !target.activeInHierarchy)
                return;
            foreach (var component in target.GetComponents<Component>())
            {
                var handler = component as T;
                var behaviour = component as Behaviour;
                if (handler != null && (behaviour == null || behaviour.enabled))
                    send(handler);
            }
        }
    }
}
