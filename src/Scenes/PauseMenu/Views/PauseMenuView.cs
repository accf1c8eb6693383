using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.Scenes.Options.Controls;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.ViewModels;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.PauseMenu.Views
{
    /// <summary>
    /// The pause menu over a level: resume, back to the main menu, options and exit. Its buttons
    /// keep the focus while it is in the foreground, and give it up while the options are on top.
    /// </summary>
    public class PauseMenuView : UiViewBase
    {
        [Inject]
        public LevelManagerViewModel LevelManagerViewModel { get; set; }

        [Inject]
        public IAudioService AudioService { get; set; }

        public Button ResumeButton;
        public Button MainMenuButton;
        public Button OptionsButton;
        public Button ExitButton;

        private ButtonStateManager _buttonStateMan;

        public PauseMenuView() : base(true)
        {
        }

        protected override void Start()
        {
            _buttonStateMan = gameObject.AddComponent<ButtonStateManager>();
            _buttonStateMan.AudioService = AudioService;
            _buttonStateMan.Configure(ResumeButton.gameObject, MainMenuButton.gameObject,
                OptionsButton.gameObject, ExitButton.gameObject);
            ResumeButton.onClick.AddListenerWithSound(AudioService, UiSound.Ok, LevelManagerViewModel.LevelResumed);
            MainMenuButton.onClick.AddListenerWithSound(AudioService, UiSound.Ok, LevelManagerViewModel.GoToMainMenuFromInGame);
            OptionsButton.onClick.AddListenerWithSound(AudioService, UiSound.Ok, LevelManagerViewModel.OpenOptions);
            ExitButton.onClick.AddListenerWithSound(AudioService, UiSound.Ok, LevelManagerViewModel.Exit);
            // The buttons are set before the first activation focuses them.
            base.Start();
        }

        protected override void Activated()
        {
            base.Activated();
            _buttonStateMan.ActivateButtons();
        }

        protected override void Deactivated()
        {
            base.Deactivated();
            _buttonStateMan.ClearAutoSelect();
        }
    }
}
