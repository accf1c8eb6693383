/*
 * Root view of the endless mode scene. On start it loads the spacecraft selection menu as an
 * additive scene and clears the perks and unlocked consumables left from an earlier run. The back
 * action toggles a main-menu confirmation popup; while the popup is open, auto-selection is off
 * and the canvas is raised. The popup's two callbacks either dismiss it or navigate to the main
 * menu.
 */
namespace Assets.Scripts.Scenes.Endless
{
    using Assets.Scripts.IOToolkit.Views;
    using Assets.Scripts.Scenes.Components.Ui;
    using Assets.Scripts.System;
    using Assets.Scripts.System.Controllers;
    using Assets.Scripts.System.ViewModels;
    using Assets.Scripts.Unity.Services;

    using IOToolkit.Resources;


    using UnityEngine;

    public class EndlessModeView : AutoObjectSelectionViewBase
    {
        public GameObject Canvas;
        public GameObject MainMenuPopUp;

        private MainMenuPopUpView _mainMenuPopUpView;

        [Inject]
        public SelectionViewModel SelectionViewModel { get; set; }

        [Inject]
        public LevelManagerViewModel LevelManagerViewModel { get; set; }

        [Inject]
        public LevelController LevelController { get; set; }

        public EndlessModeView()
        {
            // Back presses reach this view even when it is not in the foreground.
            this.TriggerBackEventIfNotForeground = true;
        }

        protected override void Start()
        {
            base.Start();
            this._mainMenuPopUpView = this.MainMenuPopUp.GetComponentInChildren<MainMenuPopUpView>();

            UnitySceneNavigationService.NavigateToAdditiveScene(GameScenes.SpacecraftSelectionMenu);
            this.LevelController.PerkController.ClearPerks();
            this.LevelController.ConsumableController.ClearUnlockedConsumables();
        }

        private void HandleEscape()
        {
            if (!this.MainMenuPopUp.activeSelf)
            {
                //Al mostrar la ventan de confirmación cuando justo se pulsa fire, se inicia un nivel.
                this.SetAutoSelect(false);

                this.SelectionViewModel.IsPopUpShowing = true;
                this._mainMenuPopUpView.Show(this.DismissPopup, this.GoToMainMenu);
                // Raised by 100 so this canvas sorts above lower-ordered canvases; DismissPopup
                // lowers it by the same amount, so showing and dismissing must alternate for the
                // order to return to its starting value.
                this.Canvas.GetComponent<Canvas>().sortingOrder += 100;
            }
            else
            {
                this.DismissPopup();
            }
        }
        protected override void OnBackPressed(BackPressedEventArgs args)
        {
            base.OnBackPressed(args);
            this.HandleEscape();
        }

        public void GoToMainMenu()
        {
            // Passed to the popup as its confirm callback.
            this.LevelManagerViewModel.NavigateToMainMenu();
        }

        public void DismissPopup()
        {
            this.SelectionViewModel.IsPopUpShowing = false;
            this._mainMenuPopUpView.Dismiss();
            this.SetAutoSelect(true);
            this.Canvas.GetComponent<Canvas>().sortingOrder -= 100;
        }
    }
}
