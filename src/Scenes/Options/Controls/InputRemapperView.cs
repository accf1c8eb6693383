/*
 * Options row for remapping the active input device's controls. It lists each remappable action
 * with its current key and rebuilds the list whenever InputController's active descriptor changes.
 * ButtonEditStateView switches between an overlay holding the Edit and Set Default buttons and an
 * edit mode where the list takes the vertical axis. In edit mode, Update waits for all keys to be
 * released and opens PopUp on Ok. It then waits again, binds the next valid key pressed to the
 * selected action, and keeps InputController disabled until that key is released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.IOToolkit.Input;
using Assets.Scripts.IOToolkit.Input.Interfaces;
using Assets.Scripts.IOToolkit.Input.Interfaces.Model;
using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Analytics;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.Models;
using Assets.Scripts.Scenes.Options.Models;
using Assets.Scripts.Scenes.StellarNet.Controls;
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Input;
using Assets.Scripts.System.Resources;

namespace Assets.Scripts.Scenes.Options.Controls
{
    public class InputRemapperView : OptionsItemView
    {
        public GameObject ListParent;
        public GameObject ReferenceObj;
        public GameObject SetDefaultButton;
        public GameObject EditControlsButton;
        public GameObject ControlsOverlay;
        public GameObject PopUp;
       
        private KeysListView _listView;        
        private ButtonEditStateView _stateController;

        /// <summary>
        /// True once no key has been held since the last press that mattered, so the press that
        /// opened or closed the popup is never taken as a new binding.
        /// </summary>
        private bool _noKey;
        /// <summary>
        /// Key just bound; while it is held, Update returns early and InputController stays
        /// disabled, so the same press doesn't also act as game input.
        /// </summary>
        private KeyCode? _key;

        [Inject]
        public InputRemapController InputRemapController { get; set; }

        public InputInterfaceDescriptor CurrentDescriptorInfo { get; set; }
        
        
        private bool IsBindingKeys
        {
            // The overlay is hidden only in edit mode, which
            // ButtonEditStateView.ActivateControlEdit sets.
            get { return !ControlsOverlay.activeSelf; }
        }

        private bool IsPickingAKey
        {
            get { return PopUp.activeSelf && _noKey; }
        }

        public override void DoStart()
        {
            // UpdateInputDescriptor casts Items to ObservableList<KeyMapper>, so the list assigned
            // here must keep that type.
            _listView = ListParent.AddComponent<KeysListView>();
            _listView.Items = new ObservableList<KeyMapper>();
            UpdateInputDescriptor();

            _listView.Panel = new LockedStackPanel();
            _listView.ReferenceElementAsFactory(ReferenceObj);
            _listView.SetReferenceElement(ReferenceObj);           
            _listView.SetActive(false);
          
            _listView.SelectionChanged += (s, a) =>
            {
                if(IsSelected)
                {
                AudioService.PlayUiSound(UiSound.Selected);
                }
            };         
            _listView.AddScroll<KeyMapper, KeysListViewScroll>();           


            _stateController = gameObject.AddComponent<ButtonEditStateView>();
            // With an empty controller interface there is nothing to edit or reset, so both
            // buttons do nothing.
            EditControlsButton.GetComponent<Button>().onClick.AddListenerWithSound(AudioService, UiSound.Ok, () =>
            { 
                if(InputController.ActiveInterfaceDescriptor.Interface is EmptyControllerInterface)
                {
                  return;                            
                }
                _stateController.ActivateControlEdit();
            });
            
            SetDefaultButton.GetComponent<Button>().onClick.AddListenerWithSound(AudioService, UiSound.Ok,() =>
            {         
                if (InputController.ActiveInterfaceDescriptor.Interface is EmptyControllerInterface)
                {
                   return;                            
                }                                        
                CurrentDescriptorInfo.SetDefault();
                // Clearing the descriptor makes UpdateInputDescriptor see a change and rebuild the
                // list; ResetToDefault then receives the descriptor it reloaded.
                CurrentDescriptorInfo = null;
                UpdateInputDescriptor();               
                InputRemapController.ResetToDefault(CurrentDescriptorInfo);                                            
            });
            _stateController.Configure(ControlsOverlay, _listView, EditControlsButton, SetDefaultButton);

            // Running Selected and then Deselected shows the overlay, clears the list's key
            // bindings and selects its first row, then drops auto-selection until the row is
            // really selected.
            Selected();
            Deselected();       
        }

        private ObservableList<KeyMapper> GetControls()
        {
            // Horizontal and Vertical are never listed; game controllers also hide Up, Down, Left
            // and Right.
            var excl = new List<string>(){"Horizontal", "Vertical"};
            if(CurrentDescriptorInfo.IsGameController)
            {
                excl.AddRange(new []{"Up", "Down", "Left", "Right"});
            }
            if (CurrentDescriptorInfo.Interface is EmptyControllerInterface)
            {
                return new ObservableList<KeyMapper>();
            }

            // Except also removes duplicate names. First needs at least one mapping for each
            // listed action. Rows are ordered by action group.
            return Keybindings.Controls
                .Except(excl)
                               .Select(action => new KeyMapper()
                               {
                                   Action = action, 
                                   Key = CurrentDescriptorInfo.Interface.GetMapping(action).First()
                               }).OrderBy(km => InputController.GetActionGroup(km.Action)).ToObservableList<KeyMapper>();
        }

 
        protected override void OnBackPressedAndSelected(BackPressedEventArgs args)
        {                        
           // Back is consumed while a just-bound key is still held. In edit mode with no popup
           // picking a key, it is also consumed and returns to the overlay buttons.
           args.Handled=_key != null;             
            if(!ControlsOverlay.activeSelf && !IsPickingAKey) 
            {            
                args.Handled=true;
                _stateController.ActivateButtons();
            }
            base.OnBackPressedAndSelected(args);
        }

        protected override void Selected()
        {
            base.Selected();
            _stateController.ActivateButtons();
        }

        protected override void Deselected()
        {
            base.Deselected();
            _stateController.ClearAutoSelect();
        }

        void Update()
        {
            if(_key != null)
            {
                if(Input.GetKey(_key.Value))
                {
                    return;
                }
                InputController.Enable();
                _key = null;
            }

            if (!IsStarted)
            {
                return;
            }
            
            // Checked every frame, so switching devices rebuilds the list at once.
            UpdateInputDescriptor();
            
            if(!IsBindingKeys)
            {                
                PopUp.SetActive(false);
                _noKey = false;
                return;
            }
    
            // Waits for every key to be up before reacting to Ok or picking a key.
            if(!_noKey)
            {
                _noKey = !Input.anyKey;
                return;
            }

            if(IsPickingAKey)
            {
                InputController.Disable();
                // Scans every KeyCode for one pressed this frame. The first key valid for this
                // descriptor wins, and an invalid key leaves the popup open.
                foreach (KeyCode key in Enum.GetValues(typeof(KeyCode)))
                {
                    if(Input.GetKeyDown(key))
                    {
                        if(CurrentDescriptorInfo.IsValidKey(key.ToString()))
                        {
                            InputRemapController.Bind(_listView.SelectedItem.Action, key, CurrentDescriptorInfo);
                            UpdateControls(_listView.Items, CurrentDescriptorInfo);
                            PopUp.SetActive(false);
                            _noKey = false;
                            // Remembering the key keeps input disabled until it is released, which
                            // the top of Update handles.
                            _key = key;
                            break;
                        }                        
                    }                    
                }
            }
            else
            {
                if(InputManager.Ok)
                {
                    PopUp.SetActive(true);
                    // Clearing _noKey means the Ok press itself must be released before a key can
                    // be picked.
                    _noKey = false;
                    AudioService.PlayUiSound(UiSound.Ok);
                }                
                else if(!Input.anyKeyDown && !Input.anyKey)
                {
                    _noKey = true;                    
                }
            }

        }


        /// <summary>
        /// Rewrites each row's Key from the first mapping of its action; KeyMapperDisplay rows are
        /// bound to that property.
        /// </summary>
        private void UpdateControls(ICollection<KeyMapper> items, InputInterfaceDescriptor currentDescriptorInfo)
        {
            foreach (var item in items)
            {
                item.Key = currentDescriptorInfo.Interface.GetMapping(item.Action).First();
            }
    
        }
        private void UpdateInputDescriptor()
        {
            // Compares by reference, so only a different descriptor object triggers the rebuild.
            if(InputController.ActiveInterfaceDescriptor != CurrentDescriptorInfo)
            {
                CurrentDescriptorInfo = InputController.ActiveInterfaceDescriptor;
                _listView.Items.Clear();
                (_listView.Items as ObservableList<KeyMapper>).AddRange(GetControls());
            }
        }
    }
}
