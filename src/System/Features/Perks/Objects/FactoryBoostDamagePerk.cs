/*
 * Legendary level-100 stats perk passing 0.2 as the fourth SpacecraftStatsPerk argument with zeros
 * before it; MaxActiveCount is -1.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class FactoryBoostDamagePerk : SpacecraftStatsPerk
    {
        public FactoryBoostDamagePerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 100
        }, 0f, 0f, 0f, 0.2f)
        {
            MaxActiveCount = -1;
            Rarity = FeatureRarity.Legendary;
        }

    }
}
