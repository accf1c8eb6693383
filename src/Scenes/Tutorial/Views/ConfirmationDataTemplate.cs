/*
 * Last tutorial page: starting two seconds after Start, Ok or Escape plays a sound and moves to
 * the main menu.
 */
namespace Assets.Scripts.Scenes.Tutorial.Views
{
    using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components;
    using Assets.Scripts.System;
    using Assets.Scripts.System.Services;
    using Assets.Scripts.Unity.Services;
    using UnityEngine;

    public class ConfirmationDataTemplate : MenuDataTemplate
    {
        #region Inject

        [Inject]
        public IInputManager InputManager { get; set; }

        [Inject]
        public IAudioService AudioService { get; set; }

        #endregion

        private float _time;

        protected override void Start()
        {
            // Input is ignored until this time. A Start at 10.0 s accepts input from 12.0 s on,
            // and Update checks it every frame.
            _time = Time.time + 2f;
            base.Start();
        }

        private void Update()
        {
            if (Time.time < _time)
                return;

            if (InputManager.Ok || InputManager.EscapePressed)
            {
                AudioService.PlayUiSound(UiSound.Ok);
                UnitySceneNavigationService.NavigateToScene(GameScenes.MainMenu);
            }
        }
    }
}
