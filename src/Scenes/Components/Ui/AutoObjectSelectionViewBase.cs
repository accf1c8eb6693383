/*
 * Keeps a UI view's keyboard or gamepad focus on one of a registered set of objects. Subclasses
 * register objects through the Configure methods, which hook EventTrigger Select and Deselect
 * callbacks that track the current and previously selected item. Update then restores focus
 * whenever nothing in the set is selected, checking at most every 0.1 seconds of real time.
 * SetAutoSelect pauses that restoring, and ClearAutoSelect, which also runs on destroy, unhooks
 * the callbacks and empties the set.
 */
using System.Linq;
using Assets.Scripts.IOToolkit.Views;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.Scenes.Components.Ui
{
    public class AutoObjectSelectionViewBase : UiViewBase
    {
        /// <summary>
        /// Object from the set that holds selection now; set by the Select callback and cleared
        /// when that same object is deselected.
        /// </summary>
        protected GameObject SelectedItem;

        /// <summary>
        /// Item that held selection before it was lost; Update selects it again in preference to
        /// the first registered object.
        /// </summary>
        protected GameObject LastSelectedItem;
        public AutoObjectSelectionViewBase() : base(true) { }

        private float _nextTime;
        private const float Period = 0.1f;

        protected readonly global::System.Collections.Generic.List<GameObject> SelectableObjects = new global::System.Collections.Generic.List<GameObject>();
        public EventSystem EventSystem => EventSystem.current;

        protected bool AutoSelect { get; private set; }

        protected void ConfigureChildComponents<T>() where T : Component
        {
            // GetComponentsInChildren without arguments skips inactive children, so only active
            // ones are registered.
            var buttons = GetComponentsInChildren<T>();
            ConfigureAutoSelect(buttons.Select(b => b.gameObject).ToArray());
            FocusFirstChild();
            AutoSelect = true;
        }

        protected void FocusFirstChild()
        {
            // Clearing first makes the next call raise a Select event even when the same object is
            // already selected, because the EventSystem ignores a repeat selection. First throws
            // if no registered object is active.
            EventSystem.SetSelectedGameObject(null);
            EventSystem.SetSelectedGameObject(SelectableObjects.First(o=> o.activeSelf).gameObject);
        }

        protected void ConfigureAutoSelectAndFocusChild(params GameObject[] objs)
        {
            ConfigureAutoSelect(objs);
            FocusFirstChild();
        }

        protected void ConfigureAutoSelect(params GameObject[] objs)
        {
            // The implicit bool test skips null or destroyed objects. Objects without an
            // EventTrigger are skipped too, so the set only holds objects whose selection can be
            // tracked. Repeated calls append to the set.
            foreach (var o in objs.Where(o => o))
            {
                var trigger = o.GetComponent<EventTrigger>();
                if (trigger == null)
                    continue;

                trigger.AddListener(EventTriggerType.Deselect, OnGameObjectDeselected);
                trigger.AddListener(EventTriggerType.Select, OnGameObjectSelected);
                
                SelectableObjects.Add(o);
            }
            AutoSelect = true;
        }

        public void ClearAutoSelect()
        {
            foreach (var o in SelectableObjects.Where(obj=>obj))
            {
                var trigger = o.GetComponent<EventTrigger>();
                if (trigger == null)
                    continue;
                trigger.RemoveListener(EventTriggerType.Select);
                trigger.RemoveListener(EventTriggerType.Deselect);
            }
            SelectableObjects.Clear();
            SelectedItem = LastSelectedItem = null;
            // EventSystem.current can be null while the scene is being torn down.
            if (EventSystem != null)
            {
                EventSystem.SetSelectedGameObject(null);
            }
        }

        protected virtual void OnGameObjectSelected(GameObject o)
        {
            SelectedItem = o;
        }

        protected virtual void OnGameObjectDeselected(GameObject o)
        {
            // Only the tracked item moves to LastSelectedItem; a Deselect for any other object
            // leaves the state unchanged.
            if (SelectedItem == o)
            {
                LastSelectedItem = SelectedItem;
                SelectedItem = null;

            }
        }

        public void Update()
        {
            // Uses the realtime clock, so the check keeps running while Time.timeScale is zero.
            if (Time.realtimeSinceStartup < _nextTime)
                return;
            _nextTime = Time.realtimeSinceStartup + Period;

            // The gameObject test stops the work once this object has been destroyed.
            if (SelectedItem == null && SelectableObjects.Count != 0 && AutoSelect && gameObject)
            {
                if (LastSelectedItem != null)
                    EventSystem.SetSelectedGameObject(LastSelectedItem);
                else if (EventSystem.currentSelectedGameObject == null)
                    EventSystem.SetSelectedGameObject(SelectableObjects.First());
            }
        }

        protected override void OnDestroy()
        {
            ClearAutoSelect();
            base.OnDestroy();
        }

        protected void SetAutoSelect(bool autoSelect)
        {
            AutoSelect = autoSelect;
            if (!AutoSelect)
            {
                // Stashing the selection lets Update select it again once auto-select is switched
                // back on.
                LastSelectedItem = SelectedItem;
                SelectedItem = null;
            }
        }
    }
}
