/*
 * Legendary level-100 stats perk passing only 0.2 as the first SpacecraftStatsPerk argument;
 * MaxActiveCount is -1 and it is excluded from endless mode.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class FactoryBoostHealthPerk : SpacecraftStatsPerk
    {
        public FactoryBoostHealthPerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 100
        }, 0.2f)
        {
            MaxActiveCount = -1;
            Rarity = FeatureRarity.Legendary;
            CanBeUsedOnEndless = false;

        }

    }
}
