/*
 * Lets one options row adjust a 0–1 audio level with the horizontal axis. SetProp supplies the
 * getter and setter, and until it is called Update does nothing. Submit toggles an editing state
 * that suspends the options list's key bindings and tints the button with its pressed color. While
 * editing, Update steps the value by 0.05 at most once per 0.2 seconds of unscaled time; otherwise
 * it keeps the value bar in sync with the getter. Losing focus or pressing Back ends editing.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Assets.Scripts.IOToolkit.Input;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Services;
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components;

namespace Assets.Scripts.Scenes.Options.Controls
{
    public class AudioButtonHandler : UiViewBase
    {   
        [Inject]
        public IInputManager InputManager { get; set; }

        [Inject]
        public IAudioService AudioService { get; set; }

        private OptionsItemView _parent;
        private Button _but;
        private bool _isSelected;
        /// <summary>
        /// Highlight color read at Start, so Deselected can put it back after Submit replaced it
        /// with the pressed color.
        /// </summary>
        private Color _highlightColor;
        private PropertyValueBarView _prop;
        private Action<float> _setter;       
        private Func<float> _getter;
        /// <summary>
        /// Unscaled time of the last applied step; using unscaled time means stepping still works
        /// when the time scale is zero.
        /// </summary>
        private float _lastTime;

        public AudioButtonHandler()  : base(true)
        {  
        }

        protected override void Start()
        {
            base.Start();
            _but = GetComponent<Button>();
            _parent = GetComponentInParent<OptionsItemView>();
            _highlightColor = _but.colors.highlightedColor;
            _prop = GetComponentInChildren<PropertyValueBarView>();
        }

        public void Deselected() 
        {
            if(!_isSelected) return; 
            
            _isSelected = false;
            _parent.OptionsListView.SetKeyBindingActive(true);
            SwapNormalTo(_highlightColor);
        }

        public void Submit()
        {
            if(_isSelected)
            {
                Deselected();
                return;
            }
             
            AudioService.PlayUiSound(UiSound.Ok);
            _isSelected = true;
            _parent.OptionsListView.SetKeyBindingActive(false);
            SwapNormalTo(_but.colors.pressedColor);
        }

        void Update()
        {
            var dt = Time.unscaledTime - _lastTime;
     
            if(_getter == null) return;             
   
            if(EventSystem.current.currentSelectedGameObject != gameObject)
            {
                Deselected();
            }
            
            if(!_isSelected || dt < 0.2f)
            {
                UpdateValue(_getter());
                return;
            }

            var axis = InputController.GetAxis("Horizontal");
            if(axis == 0f) return;
            _lastTime = Time.unscaledTime;
            var f = 0.05f;
            if(axis < 0f) f = -0.05f;
            
            var v = _getter() + f;
            // Lerp from 0 to 1 clamps its argument to 0..1. At 0.98, a +0.05 step gives 1.03,
            // which becomes 1; at 1 the result equals the getter, so no update and no sound
            // follow.
            v = Mathf.Lerp(0, 1, v);
            if(v != _getter())
            {
                UpdateValue(v); 
                AudioService.PlayUiSound(UiSound.Selected);
            }                
        }

        private void UpdateValue(float v)
        {
            _prop.UpdateValue(v);
            _setter(v);
        }


        /// <summary>
        /// ColorBlock is a struct, so the copy must be edited and then assigned back to the button
        /// for the change to take effect.
        /// </summary>
        private void SwapNormalTo(Color c)
        {
            var col = _but.colors;
            col.highlightedColor = c;
            _but.colors = col;
        }

        /// <summary>
        /// Marks Back as handled only when the press ended an edit, so callers can tell the press
        /// was consumed.
        /// </summary>
        public void VisitForOnBack(BackPressedEventArgs args)
        {
            if(_isSelected)
            {
                Deselected();
                args.Handled = true;
            }
        }

        public void SetProp( Action<float> setter, Func<float> getter)
        {
            _setter = setter;
            _getter = getter;
        }
    }
}
