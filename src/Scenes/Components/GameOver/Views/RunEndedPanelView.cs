/*
 * Panel shown when a run ends, showing an ending picture chosen by the player's spacecraft. It
 * removes "Lost " from the craft's name, lowercases what is left and loads the sprite of that
 * name. Example: "Lost Falcon" looks for "falcon". If no sprite loads, the Image component is
 * destroyed. Exceptions are swallowed, so a missing picture never stops the panel. Only the
 * main-menu flag is acted on in Update.
 */
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.ViewModels;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Components.GameOver.Views {
    public class RunEndedPanelView : AutoObjectSelectionViewBase {
        [Inject]
        public LevelManagerViewModel LevelManagerViewModel {
            get; set;
        }

        [Inject]
        public IAudioService AudioService {
            get; set;
        }

        private bool _mainMenu;
        private bool _retry;

        public Image Picture;

        protected override void Start() {
            base.Start();
            this.ConfigureChildComponents<Button>();
            string text = LevelManagerViewModel.PlayerController.Spacecraft.Name;
            try {
                if (text.Contains("Lost ")) {
                    // Replace removes every occurrence of "Lost ", not only a leading one.
                    text = text.Replace("Lost ", string.Empty);
                }
                Picture.LoadSprite("Sprites/UI/Ending/", text.ToLower());
                Picture.SetNativeSize();
                if (Picture.sprite == null) {
                    Destroy(Picture);
                }
            }
            catch(Exception) { }
        }

        public void OnMainMenu() {
            _mainMenu = true;
        }

        private void Update() {
            base.Update();
            if (_mainMenu) {
                LevelManagerViewModel.GoToMainMenuFromRunEnd();
            }
        }
    }
}
