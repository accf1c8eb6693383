/*
 * Swaps the selection screen's background images between regular, merchant and endless sets, and
 * tells each background's effect child which animation mode to use. The mode is an int: 1 is
 * merchant, 0 is regular, -2 is endless with a random choice per effect, and -1 means nothing is
 * pending. A mode set before Start is stored and applied once Start has gathered the effect
 * components.
 */
using System;
using System.Linq;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Storage;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components
{
    public class SelectionBackgroundManager : ViewBase
    {
        public Image[] Backgrounds;
        private int _merchant = -1;

        public GameObject MerchantTitle;
        private global::System.Collections.Generic.List<SelectionEffectBackgroundManager> _effects;

        protected override void Start()
        {
            base.Start();

            // Backgrounds that have no SelectionEffectBackgroundManager child are skipped.
            _effects = Backgrounds.Select(b => b.GetComponentInChildren<SelectionEffectBackgroundManager>()).Where(b => b != null).ToList();

            if (_merchant != -1)
            {
                SetMerchantOnEffects(_merchant);
            }
        }

        public void SetMerchantBackgrounds()
        {
            SetMerchantOnEffects(1);

            var allBgs = AssetBundleManager.Instance.LoadAllAtPath<Sprite>("sprites", "Sprites/UI/Backgrounds/Merchant");

            foreach (var background in Backgrounds)
            {
                // Sprites are matched by name to each Image's GameObject name. First throws if any
                // background has no sprite with that name.
                background.sprite = allBgs.First(f => f.name == background.name);
            }
        }

        public void SetRegularBackgrounds()
        {
            SetMerchantOnEffects(0);
        }

        private void SetMerchantOnEffects(int merchant)
        {
            // The merchant title is toggled immediately, even when the update to the effects is
            // deferred.
            MerchantTitle.SetActive(merchant == 1);

            if (_effects == null)
            {
                _merchant = merchant;
            }
            else
            {
                foreach (var e in _effects)
                {
                    // Set Merchant animation on 1, Random on -2 else false
                    e.IsMerchant = (merchant == 1) || ((merchant == -2) && RandomHelpers.GetRandomBool());
                }
                // Resetting to -1 marks the pending mode as applied.
                _merchant = -1;
            }
        }

        public void SetEndlessBg()
        {
            var allBgs = AssetBundleManager.Instance.LoadAllAtPath<Sprite>("sprites", "Sprites/UI/Backgrounds/Endless");

            foreach (var background in Backgrounds)
            {
                background.sprite = allBgs.First(f => f.name == background.name);
            }

            // The mode is only recorded here. The -2 reaches the effects when Start applies the
            // pending value.
            _merchant = -2;
        }
    }
}
