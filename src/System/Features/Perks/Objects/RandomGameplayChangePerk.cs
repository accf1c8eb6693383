/*
 * Random gameplay change perk offered from availability Level 35, uncommon, taken at most once,
 * and not usable in endless mode.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class RandomGameplayChangePerk : RandomGameplayChangePerkBase
    {
        public RandomGameplayChangePerk()
            : base(new PerkAvailabilityConfiguration
            {
                Level = 35
            })
        {
            MaxActiveCount = 1;
            Rarity = FeatureRarity.Uncommon;

            CanBeUsedOnEndless = false;
        }
    }
}
