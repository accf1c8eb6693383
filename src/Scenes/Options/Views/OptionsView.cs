using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.Scenes.Options.Controls;
using Assets.Scripts.Scenes.Options.ViewModels;
using Assets.Scripts.System.Services;

namespace Assets.Scripts.Scenes.Options.Views
{
    /// <summary>
    /// The options screen: its pages (audio, game data, controls) are the elements of the options
    /// list, turned by the horizontal keys. Opened from a run, the game data page is left out.
    /// </summary>
    public class OptionsView : UiViewBase
    {
        public OptionsListView Pages;
        public OptionsAudioView AudioPage;
        public GameDataView GameDataPage;
        public InputRemapperView ControlsPage;

        [Inject]
        public OptionsViewModel OptionsViewModel { get; set; }

        [Inject]
        public IInputManager InputManager { get; set; }

        public OptionsView() : base(true)
        {
        }

        protected override void Start()
        {
            base.Start();
            var pages = new List<OptionsItemView> { AudioPage, GameDataPage, ControlsPage };
            if (OptionsViewModel.HideDataOption)
            {
                pages.Remove(GameDataPage);
                GameDataPage.gameObject.SetActive(false);
                // The flag holds for this opening only; the main menu's options show every page.
                OptionsViewModel.HideDataOption = false;
            }
            Pages.ItemCreator = ListView.CreateFromExisting<object>(pages.Select(page => page.gameObject));
            Pages.Items = pages.Cast<object>().ToList();
            Pages.SetKeyBindings(InputManager.HorizontalAxis);
        }
    }
}
