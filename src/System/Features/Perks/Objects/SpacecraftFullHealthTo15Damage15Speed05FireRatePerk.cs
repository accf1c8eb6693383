using Assets.Scripts.System.Features.Perks.Observable;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    /// <summary>
    /// While at full health the player has 15% more damage, 15% more speed and 5% more fire rate.
    /// </summary>
    public class SpacecraftFullHealthTo15Damage15Speed05FireRatePerk : SpacecraftDamageSpeedFireRateWhenFullHealthPerkBase
    {
        public SpacecraftFullHealthTo15Damage15Speed05FireRatePerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 0
        }, 0.15f, 0.15f, 0.05f)
        {
            MaxActiveCount = 1;
            Rarity = FeatureRarity.Uncommon;
        }
    }
}
