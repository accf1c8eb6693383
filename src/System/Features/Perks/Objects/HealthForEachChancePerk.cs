/*
 * Uncommon level-0 perk, one activation at most, passing 0.05 to HealthPerChanceRelatedPerkBase.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class HealthForEachChancePerk : HealthPerChanceRelatedPerkBase
    {
        public HealthForEachChancePerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 0
        }, 0.05f)
        {
            Rarity = FeatureRarity.Uncommon;
            MaxActiveCount = 1;
        }

    }
}
