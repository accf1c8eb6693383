/*
 * Final confirmation entry of the selection menu. It is enabled only while the selection view
 * model reports installed weapons, and in endless mode it hides the missions display and shows a
 * drop label instead. When it is selected and the Ok input is pressed, it plays the Ok sound,
 * focuses the level graph view and completes the selection.
 */
using Assets.Scripts.System.Services;
using Assets.Scripts.System.ViewModels;
using UnityEngine;

namespace Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components
{
    public class SetupConfirmationDataTemplate : MenuDataTemplate
    {
        public GameObject Missions;
        public GameObject DropLabel;

        #region Dependencies

        [Inject]
        public IInputManager InputManager { get; set; }

        [Inject]
        public SelectionViewModel SelectionViewModel { get; set; }

        [Inject]
        public LevelManagerViewModel LevelManagerViewModel { get; set; }

        [Inject]
        public IAudioService AudioService { get; set; }

        #endregion

        protected override void Start()
        {
            base.Start();

            Binder.Bind(SelectionViewModel, "HasInstalledWeapons", (SelectionViewModel vm) =>
            {
                IsEnabled = vm.HasInstalledWeapons;
            }, true);

            if (SelectionViewModel.IsEndlessMode)
            {
                Missions.SetActive(false);
                DropLabel.SetActive(true);
            }
        }

        void Update()
        {
            if (!IsSelected)
            {
                return;
            }

            if (InputManager.Ok)
            {
                AudioService.PlayUiSound(UiSound.Ok);
                // Graph focus is set before SelectionComplete, so it is already on when the
                // completion runs.
                LevelManagerViewModel.IsGraphViewFocused = true;
                SelectionViewModel.SelectionComplete();
            }
        }
    }
}
