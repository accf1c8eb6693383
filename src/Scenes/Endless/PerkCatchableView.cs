/*
 * Pickup that activates its assigned perk when caught, both through the perk controller and on the
 * perk itself. It then applies an extra rule for drone and piercing-shot perks.
 */
namespace Assets.Scripts.Scenes.Endless
{
    using global::System;
    using Assets.Scripts.IOToolkit.Views;
    using Assets.Scripts.System.Controllers;
    using Assets.Scripts.System.Features.Perks;
    using Assets.Scripts.System.Features.Perks.Objects;
    using Assets.Scripts.System.Resources;
    using Assets.Scripts.System.Features.Perks.OneTime;
    using Assets.Scripts.Unity.Helpers;

    using UnityEngine;

    public class PerkCatchableView : CatchableView
    {
        [Inject]
        public PerkController PerkController { get; set; }

        [Inject]
        public PiercingShotsPerk PiercingShotsPerk { get; set; }

        public IPerk Perk { get; set; }

        protected override void Start()
        {
            // Set before base.Start so that the label shows the perk's name.
            this.DisplayName = ResourceHelper.GetName(this.Perk);
            base.Start();
        }

        public override void Catch()
        {
            try
            {           
                this.PerkController.ActivateAndLogPerk(this.Perk);
                this.Perk.Activate();

                this.PerkEndHammer();
            }
            catch (Exception e)
            {
                //Do nothing
            }
            // Reached even when activation throws, so the pickup is destroyed in every case.
            base.Catch();
        }

        private void PerkEndHammer()
        {
            /*
            * hammer de uso especifico para la interacción
            * entre drone y piercing shots.
            */
            if (this.Perk is DronePerk && this.PiercingShotsPerk.ActiveCount > 0)
            {
                this.PiercingShotsPerk.Activate();
            }
        }
    }
}
