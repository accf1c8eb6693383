/*
 * Makes every weapon piercing when the perk activates: first the player's spacecraft, then each
 * drone model. ActivationPriority -100 is the lowest value among the perks here.
 */
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Modules.Drone;
using UnityEngine;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class PiercingShotsPerk : OneTimePerk<SpacecraftFeatureConfig>
    {
        public PiercingShotsPerk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 30,
            })
        {
            MaxActiveCount = 1;
            Rarity = FeatureRarity.Epic;
            ActivationPriority = -100;
            IncludeOnInitialSelection = true;
        }

        public override void Activate()
        {
            PerkHelpers.ChangeAllWeaponsToPiercing(Config.Spacecraft);
            // Not every spacecraft object carries a DroneModule. Without one, only the ship's own
            // weapons change.
            var droneController = Config.GameObject.GetComponent<DroneModule>();
            if (droneController == null)
            {
                return;
            }

            // Each drone goes through the drone-specific helper, not the ship helper used above.
            foreach (Spacecraft drone in droneController.ModelList)
            {
                PerkHelpers.ChangeAllWeaponsToPiercingDrone(drone);
            }
        }
    }
}
