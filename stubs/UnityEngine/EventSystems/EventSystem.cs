// Stand-in for the Unity engine (UnityEngine.EventSystems.EventSystem): a plain headless replacement, not the engine.
// Keeps the selected object, sends Deselect/Select to the objects concerned when it changes, and does
// the standalone input module's part: a press of an arrow key, or the Horizontal/Vertical axis leaving
// rest, moves the selection to the selected Selectable's neighbour by its Navigation; a "Submit" button
// press sends Submit to the selected object (a Button clicks). The first enabled event system is the
// current one; each scene may hold its own.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> s_systems = new List<EventSystem>();

        private GameObject _currentSelected;
        private bool _selecting;
        private Vector2 _lastAxes;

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
            var axes = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
            var move = axes.sqrMagnitude > 0f && _lastAxes.sqrMagnitude == 0f ? axes : Vector2.zero;
            _lastAxes = axes;
            if (Input.GetKeyDown(KeyCode.LeftArrow)) move = Vector2.left;
            if (Input.GetKeyDown(KeyCode.RightArrow)) move = Vector2.right;
            if (Input.GetKeyDown(KeyCode.UpArrow)) move = Vector2.up;
            if (Input.GetKeyDown(KeyCode.DownArrow)) move = Vector2.down;
            if (_currentSelected == null)
                return;
            if (move != Vector2.zero)
                Move(move);
            if (Input.GetButtonDown("Submit"))
                Send<ISubmitHandler>(_currentSelected, h => h.OnSubmit(new BaseEventData(this)));
        }

        private void Move(Vector2 move)
        {
            var selectable = _currentSelected.GetComponent<Selectable>();
            if (selectable == null || !selectable.IsActive())
                return;
            Selectable next;
            if (Mathf.Abs(move.x) > Mathf.Abs(move.y))
                next = move.x > 0 ? selectable.FindSelectableOnRight() : selectable.FindSelectableOnLeft();
            else
                next = move.y > 0 ? selectable.FindSelectableOnUp() : selectable.FindSelectableOnDown();
            if (next != null && next.IsActive())
                SetSelectedGameObject(next.gameObject);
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
