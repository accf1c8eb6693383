/*
 * Auto-selects and focuses a configured set of buttons when ActivateButtons runs, and plays the
 * selection sound each time one of them becomes selected.
 */
using UnityEngine;
using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.System.Services;


namespace Assets.Scripts.Scenes.Options.Controls
{
    public class ButtonStateManager : AutoObjectSelectionViewBase
    {
        private GameObject[] _buttons;
        
        public IAudioService AudioService { get; set; }

        public void Configure(params GameObject[] buttons)
        {
            _buttons = buttons;
        }

        public void ActivateButtons()
        {
           
            ConfigureAutoSelectAndFocusChild(_buttons);           
        }

        protected override void OnGameObjectSelected(GameObject o)
        {
            base.OnGameObjectSelected(o);
            // AudioService carries no Inject attribute here, so the sound plays only if something
            // assigned it.
            if(AudioService != null)
            AudioService.PlayUiSound(UiSound.Selected);
        }
    }
}
