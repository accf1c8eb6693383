/*
 * Standard game over panel with retry and main-menu buttons. The button handlers only set flags.
 * Update acts on them every frame while they are set, with retry taking priority: retry goes
 * through PlayerDied and main menu returns to the menu. Destroying the panel resumes the
 * background music.
 */
namespace Assets.Scripts.Scenes.Components.GameOver.Views
{
    using UnityEngine.UI;

    using Scenes.Components.Ui;
    using Assets.Scripts.System.Services;
    using Assets.Scripts.System.ViewModels;

    public class MainPanelView : AutoObjectSelectionViewBase
    {
        [Inject]
        public LevelManagerViewModel LevelManagerViewModel { get; set; }

        [Inject]
        public IAudioService AudioService { get; set; }

        private bool _mainMenu;
        private bool _retry;
        
        protected override void Start()
        {
            base.Start();
            this.ConfigureChildComponents<Button>();
        }

        public void OnRetry()
        {
            _retry = true;
        }

        public void OnMainMenu()
        {
            _mainMenu = true;
        }

        private void Update()
        {
            base.Update();
            if(_retry) {
                LevelManagerViewModel.PlayerDied();
            }
            else if(_mainMenu) {
                LevelManagerViewModel.GoToMainMenuAfterGameOver();
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            AudioService.ResumeBackgroundMusic();
        }
    }
}
