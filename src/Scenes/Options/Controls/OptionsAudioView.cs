/*
 * Options row for the four audio volumes. DoStart gives each value bar a 0–1 range and its current
 * level, then hands a getter and setter on AudioController to the AudioButtonHandler above that
 * bar, which does the actual editing. The nested ButtonManager auto-selects the child buttons
 * while the row is selected. Back is offered to every handler before the base handling runs.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Services;
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Common;

namespace Assets.Scripts.Scenes.Options.Controls
{
    public class OptionsAudioView : OptionsItemView
    {
        [Inject]
        public AudioController AudioController { get; set; }

        private ButtonManager _butManager;
        private List<AudioButtonHandler> _butHandlers = new List<AudioButtonHandler>();
        
        public PropertyValueBarView Background;        
        public PropertyValueBarView Sfx;
        public PropertyValueBarView Laser;
        public PropertyValueBarView ExpNMisc;

        public Button SetDefaultButton;

        public override void DoStart()
        {
            _butManager = gameObject.AddComponent<ButtonManager>();                        
            
            SetDefaultButton.GetComponent<Button>().onClick.AddListenerWithSound(AudioService, UiSound.Ok, () =>
            {
              // No label refresh is needed here, because each handler that is not being edited
              // re-reads its getter every frame.
              AudioController.SetDefault();
            });             
        
            InitProperty(Background,()=>AudioController.Background,v => AudioController.Background = v);
            InitProperty(Sfx, () => AudioController.Sfx, v => AudioController.Sfx = v);
            InitProperty(Laser, () => AudioController.Lasers, v => AudioController.Lasers = v);
            InitProperty(ExpNMisc, () => AudioController.ExplosionsAndMisc, v => AudioController.ExplosionsAndMisc = v);

        }

        private void InitProperty(PropertyValueBarView prop, global::System.Func<float> func, global::System.Action<float> setter)
        {            
           prop.PropertyData = new PropertyMetadataValue() { Max=1f, Min=0, Name = string.Empty };
                        
           prop.UpdateValue(func());
           // The handler is looked up on the bar or its parents, so each bar must sit under a
           // button that carries AudioButtonHandler.
           var butHandler = prop.GetComponentInParent<AudioButtonHandler>(); 
           _butHandlers.Add(butHandler);
           butHandler.SetProp(setter, func);
        }
        
        protected override void Selected()
        {
            base.Selected();
            _butManager.EnableButtons();
        }

        protected override void Deselected()
        {
            base.Deselected();
            _butManager.ClearAutoSelect();
        }

        protected override void OnBackPressedAndSelected(BackPressedEventArgs args)
        {
            // A handler that is editing leaves edit mode and marks the press handled; the base
            // still receives args afterwards.
            foreach (var butHandler in _butHandlers)
            {
                butHandler.VisitForOnBack(args);
            }                        
            base.OnBackPressedAndSelected(args);
        }

       
        /// <summary>
        /// Auto-selects the row's child Button components whenever EnableButtons runs.
        /// </summary>
        public class ButtonManager : AutoObjectSelectionViewBase
        {
            public void EnableButtons()
            {
                ConfigureChildComponents<Button>();
            }
        }
    }
}
