/*
 * Pickup that unlocks its assigned consumable when caught. The consumable's name becomes the label
 * and its Id selects the sprite.
 */
namespace Assets.Scripts.Scenes.Endless
{
    using global::System;
    using Assets.Scripts.IOToolkit.Views;
    using Assets.Scripts.System.Controllers;
    using Assets.Scripts.System.Features.Consumables;
    using Assets.Scripts.System.Storage;
    using Assets.Scripts.System.Resources;

    using UnityEngine;

    public class ConsumableCatchableView : CatchableView
    {
        public SpriteRenderer Sprite;

        [Inject]
        public ConsumableController ConsumableController { get; set; }

        /// <summary>
        /// Must be assigned before Start runs, because Start reads both its name and its Id.
        /// </summary>
        public IConsumable Consumable { get; set; }

        protected override void Start()
        {
            // Set before base.Start so that the label text is filled in from the first frame.
            this.DisplayName = ResourceHelper.GetName(this.Consumable);
            base.Start();

            this.Sprite.sprite = AssetBundleManager.Instance.LoadSpriteImage<Sprite>("Sprites/UI/Consumables/" + this.Consumable.Id);
        }

        public override void Catch()
        {
            try
            {
                // Failures are swallowed so that base.Catch still destroys the pickup.
                this.ConsumableController.Unlock(this.Consumable);
            }
            catch (Exception)
            {
                // Do nothing for now. Should categorize exception and act accordingly
            }
            base.Catch();
        }
    }
}
