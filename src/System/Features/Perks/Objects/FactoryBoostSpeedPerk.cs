/*
 * Legendary level-100 stats perk passing 0.2 as the third SpacecraftStatsPerk argument after two
 * zeros; MaxActiveCount is -1.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class FactoryBoostSpeedPerk : SpacecraftStatsPerk
    {
        public FactoryBoostSpeedPerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 100
        }, 0f,0f, 0.2f)
        {
            MaxActiveCount = -1;
            Rarity = FeatureRarity.Legendary;
        }

    }
}
