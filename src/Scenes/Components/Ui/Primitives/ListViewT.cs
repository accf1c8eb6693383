using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Unity.Services;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Scenes.Components.Ui.Primitives
{
    /// <summary>
    /// Shows Items as one element each, made by ItemCreator and laid out by Panel from the
    /// reference position, and keeps one of them selected. With key bindings set, the bound axis
    /// moves the selection one element a step, stopping at either end; SelectionChanged is raised
    /// for every change. The elements follow Items when it is replaced or changes.
    /// </summary>
    public class ListView<T> : MonoBehaviour
    {
        /// <summary>
        /// Selection steps a second while the axis is held (the axis speeds this up).
        /// </summary>
        private const float StepsPerSecond = 5f;

        private readonly List<GameObject> _itemObjects = new List<GameObject>();
        private readonly List<T> _shownItems = new List<T>();
        private readonly List<GameObject> _ownedObjects = new List<GameObject>();
        private IList<T> _items;
        private StackPanel _panel = new LockedStackPanel();
        private AxisHoldController _axis;
        private bool _keyBindingActive = true;
        private bool _isActive = true;
        private int _selectedIndex;
        private Vector3? _firstElementPosition;

        public event EventHandler<SelectionChangedEventArgs<T>> SelectionChanged;

        public IList<T> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                Refresh();
            }
        }

        public StackPanel Panel
        {
            get { return _panel; }
            set { _panel = value ?? new LockedStackPanel(); }
        }

        /// <summary>
        /// Makes the element of an item: a GameObject, or a component on it.
        /// </summary>
        public Func<T, Object> ItemCreator { get; set; }

        public GameObject ElementRef { get; set; }

        public Vector2 ElementSize { get; set; }

        /// <summary>
        /// Where the panel starts; the reference element's position unless set.
        /// </summary>
        public Vector3 FirstElementPosition
        {
            get
            {
                if (_firstElementPosition.HasValue) return _firstElementPosition.Value;
                return ElementRef != null ? ElementRef.transform.position : transform.position;
            }
            set { _firstElementPosition = value; }
        }

        /// <summary>
        /// How far a scroll has moved the elements along the panel, in element-size units of
        /// position.
        /// </summary>
        public float ScrollOffset { get; set; }

        public List<GameObject> ItemObjects
        {
            get
            {
                Refresh();
                return _itemObjects;
            }
        }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
        }

        public T SelectedItem
        {
            get
            {
                Refresh();
                return _selectedIndex < _shownItems.Count ? _shownItems[_selectedIndex] : default(T);
            }
        }

        public GameObject SelectedObject
        {
            get
            {
                Refresh();
                return _selectedIndex < _itemObjects.Count ? _itemObjects[_selectedIndex] : null;
            }
        }

        public bool CanGoNext
        {
            get { return FindSelectable(_selectedIndex, 1) >= 0; }
        }

        public bool CanGoPrevious
        {
            get { return FindSelectable(_selectedIndex, -1) >= 0; }
        }

        /// <summary>
        /// Binds the axis that moves the selection, and shows the selection.
        /// </summary>
        public void SetKeyBindings(AxisHoldController axis)
        {
            _axis = axis;
            _keyBindingActive = true;
            SetActive(true);
        }

        /// <summary>
        /// Unbinds the axis and hides the selection.
        /// </summary>
        public void ClearKeyBindings()
        {
            _axis = null;
            SetActive(false);
        }

        /// <summary>
        /// Pauses or resumes the bound axis, keeping the binding.
        /// </summary>
        public void SetKeyBindingActive(bool active)
        {
            _keyBindingActive = active;
        }

        /// <summary>
        /// Whether the selected element shows as selected.
        /// </summary>
        public void SetActive(bool active)
        {
            _isActive = active;
            UpdateSelectionState();
        }

        public void SetSelectedIndex(int index)
        {
            Refresh();
            if (index < 0 || index >= _itemObjects.Count || index == _selectedIndex) return;
            _selectedIndex = index;
            UpdateSelectionState();
            Layout();
            var handler = SelectionChanged;
            if (handler != null)
            {
                handler(this, new SelectionChangedEventArgs<T>(index, _shownItems[index], _itemObjects[index]));
            }
        }

        public void SelectNext()
        {
            var next = FindSelectable(_selectedIndex, 1);
            if (next >= 0) SetSelectedIndex(next);
        }

        public void SelectPrevious()
        {
            var previous = FindSelectable(_selectedIndex, -1);
            if (previous >= 0) SetSelectedIndex(previous);
        }

        protected virtual void Update()
        {
            Refresh();
            if (_axis != null && _keyBindingActive && _isActive)
            {
                var value = _axis.GetAxis(StepsPerSecond);
                if (value > 0) SelectNext();
                else if (value < 0) SelectPrevious();
            }
            Layout();
        }

        /// <summary>
        /// Called for each element after the selection changed; a pager hides the others.
        /// </summary>
        protected virtual void OnElementSelectionChanged(GameObject element, bool selected)
        {
        }

        protected virtual void OnDestroy()
        {
            foreach (var owned in _ownedObjects.Where(o => o))
            {
                Destroy(owned);
            }
        }

        private int FindSelectable(int from, int direction)
        {
            Refresh();
            for (var i = from + direction; i >= 0 && i < _itemObjects.Count; i += direction)
            {
                var element = _itemObjects[i] != null ? _itemObjects[i].GetComponent<ListViewItem<T>>() : null;
                if (element == null || element.CanBeSelected) return i;
            }
            return -1;
        }

        /// <summary>
        /// Rebuilds the elements when Items no longer holds the items shown.
        /// </summary>
        private void Refresh()
        {
            if (ItemCreator == null) return;
            var items = _items ?? new List<T>();
            if (items.Count == _shownItems.Count && items.SequenceEqual(_shownItems)) return;

            foreach (var owned in _ownedObjects.Where(o => o))
            {
                Destroy(owned);
            }
            _ownedObjects.Clear();
            _itemObjects.Clear();
            _shownItems.Clear();

            foreach (var item in items.ToList())
            {
                var created = ItemCreator(item);
                var element = created as GameObject ?? ((Component) created).gameObject;
                if (element.transform.parent == null)
                {
                    element.transform.SetParent(transform, false);
                    _ownedObjects.Add(element);
                }
                var view = element.GetComponent<ListViewItem<T>>();
                if (view != null) view.Item = item;
                element.SetActive(true);
                _itemObjects.Add(element);
                _shownItems.Add(item);
            }
            _selectedIndex = Mathf.Clamp(_selectedIndex, 0, Math.Max(0, _itemObjects.Count - 1));
            UpdateSelectionState();
            Layout();
        }

        private void UpdateSelectionState()
        {
            for (var i = 0; i < _itemObjects.Count; i++)
            {
                var selected = i == _selectedIndex;
                var view = _itemObjects[i].GetComponent<ListViewItem<T>>();
                if (view != null) view.IsSelected = selected && _isActive;
                OnElementSelectionChanged(_itemObjects[i], selected);
            }
        }

        private void Layout()
        {
            var origin = FirstElementPosition;
            for (var i = 0; i < _itemObjects.Count; i++)
            {
                var offset = _panel.GetOffset(i, _selectedIndex, ElementSize);
                var scroll = _panel.Orientation == ListViewOrientation.Horizontal
                    ? new Vector3(-ScrollOffset, 0f, 0f)
                    : new Vector3(0f, ScrollOffset, 0f);
                _itemObjects[i].transform.position = origin + offset + scroll;
            }
        }
    }
}
