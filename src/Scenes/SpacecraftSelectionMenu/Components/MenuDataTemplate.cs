using Assets.Scripts.Scenes.Components.Ui.Primitives;

namespace Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components
{
    /// <summary>
    /// A page of a menu list. A disabled page cannot be selected.
    /// </summary>
    public abstract class MenuDataTemplate : ListViewItem<bool>
    {
        private bool _isEnabled = true;

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        public override bool CanBeSelected
        {
            get { return IsEnabled; }
        }
    }
}
