/*
 * Legendary perk, limited to one activation and excluded from endless mode, that turns the main
 * camera upside down and raises the spacecraft's health through PerkHelpers.IncreaseHealth with
 * 0.5.
 */
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;
using UnityEngine;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class CameraFlipPerk : OneTimePerk<SpacecraftFeatureConfig>
    {
        public CameraFlipPerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 50
        })
        {
            MaxActiveCount = 1;
            Rarity = FeatureRarity.Legendary;
            CanBeUsedOnEndless = false;
        }
        public override void Activate()
        {
            ActivateFlip();
            PerkHelpers.IncreaseHealth(Config.Spacecraft, 0.5f);
        }
        public override void Deactivate() {  
    
            base.Deactivate();
        }
        public void ActivateFlip()
        {
            // Sets an absolute rotation of 180 degrees about z, so calling it again leaves the
            // view as it is rather than flipping it back.
            Camera.main.gameObject.transform.rotation=Quaternion.Euler(0f,0f,180f);
        }
 

    }
}
