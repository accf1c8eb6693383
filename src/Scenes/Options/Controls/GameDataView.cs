/*
 * Options row for gameplay settings: difficulty, glass cannon multiplier, gold UI and lost
 * formations. DoStart decides which buttons exist from StellarNet progress. It wires each click to
 * an OptionsController change followed by a label refresh, and hands the visible buttons to a
 * ButtonStateManager that auto-selects them while the row is selected. Label text comes from
 * ResourceManager strings and is refreshed whenever the language changes, until OnDestroy
 * unsubscribes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.Models;
using Assets.Scripts.Scenes.Components.Ui;


namespace Assets.Scripts.Scenes.Options.Controls
{
    public class GameDataView : OptionsItemView
    {
        [Inject]
        public OptionsController OptionsController { get; set; }
        
        public Button DifficultyButton;
        public Button GoldUiButton;
        public Button GlassCannon;
        public Button LostModeButton;

        public Text GoldUiValue;
        public Text DifficultyValue;
        public Text DifficultyDescValue;
        public Text GlassCannonValue;
        public Text LostModeValue;

        /// <summary>
        /// Created in DoStart; Selected and Deselected use it, so they must not run before DoStart.
        /// </summary>
        private ButtonStateManager _buttonStateMan;        

        public override void DoStart()
        {
            _buttonStateMan = gameObject.AddComponent<ButtonStateManager>();
            // Difficulty and glass cannon are always offered. The gold and lost-mode buttons are
            // added below only when unlocked, and the array passed to Configure fixes which
            // buttons auto-selection covers.
            var buttons = new List<GameObject>
            {
                DifficultyButton.gameObject,
                GlassCannon.gameObject
            };
   
            if (OptionsController.StellarNetController.IsGoldSpacecraftsUnlocked())
            {
                buttons.Add(GoldUiButton.gameObject);
                SetGoldUiValue();   
                GoldUiButton.onClick.AddListenerWithSound(AudioService, UiSound.Ok, GoldButtonClicked); 
            }
            else
            {
                // With the gold button hidden, explicit navigation links glass cannon straight to
                // the lost-mode button so up/down skips the gap. Lost mode sets no selectOnDown,
                // so Down leads nowhere from it.
                GlassCannon.navigation = new Navigation()
                {
                    selectOnUp = DifficultyButton,
                    selectOnDown = LostModeButton,
                    mode = Navigation.Mode.Explicit
                };
                LostModeButton.navigation = new Navigation()
                {
                    selectOnUp = GlassCannon,
                    mode = Navigation.Mode.Explicit
                };
                GoldUiButton.gameObject.SetActive(false);
            }

            if (OptionsController.StellarNetController.AreAllBossesDefeated())
            {
                buttons.Add(LostModeButton.gameObject);
                SetLostModeValue(); 
                LostModeButton.onClick.AddListenerWithSound(AudioService, UiSound.Ok, LostModeChangedChanged); 
            }else
            {
                LostModeButton.gameObject.SetActive(false);
            }

            _buttonStateMan.Configure(buttons.ToArray());
            DifficultyButton.onClick.AddListenerWithSound(AudioService, UiSound.Ok, DifficultyButtonClicked); 
            GlassCannon.onClick.AddListenerWithSound(AudioService, UiSound.Ok, GlassCannonChanged);           
           
            UpdateLanguageSpecificComponents();
            // Subscribed on the ResourceManager instance; the matching unsubscribe in OnDestroy
            // stops the event from calling into a destroyed view.
            ResourceManager.Instance.LanguageChanged += Instance_LanguageChanged;
        }

        void Instance_LanguageChanged(object sender, global::System.EventArgs e)
        {
            UpdateLanguageSpecificComponents();
        }

        protected override void UpdateLanguageSpecificComponents()
        {
 	        base.UpdateLanguageSpecificComponents();
            SetDifficultyValue();
            SetGlassCannonValue();   
            
            if (OptionsController.StellarNetController.IsGoldSpacecraftsUnlocked())
            {

                SetGoldUiValue();   
                SetLostModeValue();   
            }
        }

        
        private void GlassCannonChanged()
        {
            OptionsController.NextGlassCannonMode();            
            SetGlassCannonValue();    
        }

        private void SetGlassCannonValue()
        {
            // A multiplier of 1 means the mode is off and shows the localized Disable text; any
            // other value is shown with an x suffix, for example 3 becomes "3x".
            var current = OptionsController.MetricsController.Metrics.OptionsData.GlassCannonMultiplier;
            if (current == 1)
            {
                GlassCannonValue.text = ResourceManager.GetString("Disable");
            }
            else
            {
                GlassCannonValue.text = current + "x";
            }
        }

        /// <summary>
        /// Each click handler follows the same order: change the option through OptionsController
        /// first, then rebuild the label from the stored options data, so the label shows what was
        /// saved.
        /// </summary>
        private void DifficultyButtonClicked() 
        {
            OptionsController.NextDifficulty();            
            SetDifficultyValue();
        }

        private void GoldButtonClicked()
        {        
            OptionsController.ToogleGoldUi();
            SetGoldUiValue();
        }

        private void SetGoldUiValue()
        {
            SetBoolUiValue(GoldUiValue, OptionsController.MetricsController.Metrics.OptionsData.IsGoldUiEnabled);
        }

        private void LostModeChangedChanged()
        {
            OptionsController.ToogleLostMode();
            SetLostModeValue();
        }

        private void SetLostModeValue()
        {
            SetBoolUiValue(LostModeValue, OptionsController.MetricsController.Metrics.OptionsData.LostFormations);
        }

        public void SetBoolUiValue(Text t, bool v)
        {
            t.text = v ? ResourceManager.GetString("Enable") : ResourceManager.GetString("Disable");
        }

        /// <summary>
        /// Builds both string keys from the stored value; if Difficulty were 2, the keys would be
        /// Difficulty2 and Difficulty2Desc.
        /// </summary>
        private void SetDifficultyValue()
        {
            var diff = OptionsController.MetricsController.Metrics.OptionsData.Difficulty;
            var k = "Difficulty" + diff;
            DifficultyValue.text = ResourceManager.GetString(k);
            DifficultyDescValue.text = ResourceManager.GetString(k+ "Desc");
        }

        /// <summary>
        /// Auto-selection of the row's buttons is active only between Selected and Deselected.
        /// </summary>
        protected override void Selected()
        {
            base.Selected();
            _buttonStateMan.ActivateButtons();
        }

        protected override void Deselected()
        {
            base.Deselected();
            _buttonStateMan.ClearAutoSelect();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
           ResourceManager.Instance.LanguageChanged -= Instance_LanguageChanged; 
        }

    }



}
