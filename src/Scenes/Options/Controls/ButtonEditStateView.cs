/*
 * Switches a key-remapping screen between two modes. ActivateButtons shows the overlay,
 * auto-selects the configured buttons and clears the list's key bindings. ActivateControlEdit
 * hides the overlay, drives the list with the vertical axis and drops auto-selection. Configure
 * must be called before either.
 */
using UnityEngine;
using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Services;
using Assets.Scripts.Scenes.Options.Models;
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components;

namespace Assets.Scripts.Scenes.Options.Controls
{
    
    public class ButtonEditStateView : AutoObjectSelectionViewBase
    {   
        [Inject]
        public IInputManager InputManager { get; set; }

        private GameObject[] _buttons;
        private GameObject _overlay;
        private KeysListView _list;

        public void Configure(GameObject overlay, KeysListView list, params GameObject[] buttons)
        {
            _buttons = buttons;  
            _overlay = overlay;
            _list = list;
        }

        public void ActivateButtons()
        {
            ConfigureAutoSelectAndFocusChild(_buttons);
            _list.ClearKeyBindings();            
            _overlay.SetActive(true);
            // Selecting index 0 only when rows exist avoids selecting into an empty list, as
            // happens with an empty controller interface.
            if(_list.ItemObjects.Count != 0)
            {
                _list.SetSelectedIndex(0);
            }
        } 

        public void ActivateControlEdit()
        {
            _overlay.SetActive(false);
            _list.SetKeyBindings(InputManager.VerticalAxis);
            ClearAutoSelect();     
        }
    }
}
