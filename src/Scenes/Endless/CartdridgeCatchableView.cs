/*
 * Pickup that grants one cartridge of its rarity when caught. The cartridge carries a feature
 * chosen once in Start, so the name shown and the item granted come from the same feature.
 */
namespace Assets.Scripts.Scenes.Endless
{
    using global::System;
    using Assets.Scripts.IOToolkit.Views;
    using Assets.Scripts.System.Controllers;
    using Assets.Scripts.System.Features;
    using Assets.Scripts.System.Models;
    using Assets.Scripts.System.Resources;
    using Assets.Scripts.System.Storage;
    using Assets.Scripts.System.Slam.Model;
    using Assets.Scripts.Unity.Helpers;

    using UnityEngine;

    public class CartdridgeCatchableView : CatchableView
    {
        public SpriteRenderer Sprite;
        private IFeature _feature;

        [Inject]
        public CartdridgeController CartdridgeController { get; set; }

        public CartridgeRarity Rarity { get; set; }

        protected override void Start()
        {
            base.Start();
            this._feature = this.CartdridgeController.GetFeatureOfType(this.Rarity, RandomHelpers.GetRandomBool(0.01f));
            // Set after base.Start has copied DisplayName into the label, so the label text stays
            // empty until ShowInfo copies it in again.
            this.DisplayName = ResourceHelper.GetName(this._feature);
            // The sprite path ends with the rarity converted to text.
            this.Sprite.sprite = AssetBundleManager.Instance.LoadSpriteImage<Sprite>("Sprites/UI/Missions/" + this.Rarity);
        }

        public override void Catch()
        {
            try
            {
                // Any failure is swallowed, so base.Catch still destroys the pickup.
                this.CartdridgeController.AddCartridge(this.Rarity, 1, this._feature);
            }
            catch (Exception e)
            {
                // Do nothing for now. Should categorize exception and act accordingly
            }
            base.Catch();
        }
    }
}
