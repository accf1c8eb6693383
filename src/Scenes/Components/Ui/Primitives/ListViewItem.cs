using Assets.Scripts.IOToolkit.Views;

namespace Assets.Scripts.Scenes.Components.Ui.Primitives
{
    /// <summary>
    /// One element of a list view, showing Item. DoStart fills the element once it has started;
    /// Selected and Deselected follow IsSelected from then on.
    /// </summary>
    public abstract class ListViewItem<T> : ViewBase
    {
        private bool _isSelected;

        public T Item { get; set; }

        public bool IsStarted { get; private set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                if (!IsStarted) return;
                if (value) Selected();
                else Deselected();
            }
        }

        /// <summary>
        /// Whether the list may move its selection onto this element.
        /// </summary>
        public virtual bool CanBeSelected
        {
            get { return true; }
        }

        protected override void Start()
        {
            base.Start();
            DoStart();
            IsStarted = true;
            if (IsSelected) Selected();
            else Deselected();
        }

        public virtual void DoStart()
        {
        }

        protected virtual void Selected()
        {
        }

        protected virtual void Deselected()
        {
        }
    }
}
