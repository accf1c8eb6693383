using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.System;
using Assets.Scripts.System.Services;
using Assets.Scripts.Unity.Services;

namespace Assets.Scripts.Scenes.Options.Controls
{
    /// <summary>
    /// One page of the options screen, an element of the OptionsListView above it. While the page
    /// is selected, Back goes first to the page (OnBackPressedAndSelected); unless the page
    /// handles it, Back closes the options screen.
    /// </summary>
    public abstract class OptionsItemView : ListViewItem<object>
    {
        private OptionsListView _optionsListView;

        [Inject]
        public IAudioService AudioService { get; set; }

        [Inject]
        public IInputManager InputManager { get; set; }

        public OptionsListView OptionsListView
        {
            get
            {
                if (_optionsListView == null)
                {
                    _optionsListView = GetComponentInParent<OptionsListView>();
                }
                return _optionsListView;
            }
        }

        protected virtual void LateUpdate()
        {
            if (IsStarted && IsSelected && InputManager != null && InputManager.EscapePressed)
            {
                OnBackPressedAndSelected(new BackPressedEventArgs());
            }
        }

        protected virtual void OnBackPressedAndSelected(BackPressedEventArgs args)
        {
            if (args.Handled) return;
            args.Handled = true;
            UnitySceneNavigationService.UnloadScene(GameScenes.Options);
        }
    }
}
