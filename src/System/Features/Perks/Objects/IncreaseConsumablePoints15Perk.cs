/*
 * Uncommon level-20 perk, capped at one activation, passing 0.15 to
 * IncreaseConsumablePointsPerkBase ahead of its availability configuration.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class IncreaseConsumablePoints15Perk : IncreaseConsumablePointsPerkBase
    {
        public IncreaseConsumablePoints15Perk() : base(0.15f, new PerkAvailabilityConfiguration
        {
            Level = 20
        })
        {
            Rarity = FeatureRarity.Uncommon;
            MaxActiveCount = 1;
        }

    }
}
