/*
 * Rare level-50 random perk selection passing 1 to RandomPerkSelectionBase, between Bronze, which
 * passes 0, and Gold, which passes 2.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SilverRandomPerkSelection : RandomPerkSelectionBase
    {
        public SilverRandomPerkSelection() : base(new PerkAvailabilityConfiguration
        {
            Level = 50,
            BlockingDependencies = new MultiplePerkDependencyConfiguration
            {
                ProbabilityMultiplier = 2,
                PerkDependencies = new List<PerkDependenciesConfiguration>
                {
                    new PerkDependenciesConfiguration
                    {
                        // Depends on BronzeRandomPerkSelection with probability multiplier 2 and
                        // the default Mode, just as Gold depends on Silver.
                        DependencyType = typeof(BronzeRandomPerkSelection)
                    }
                }
            }
        },1)
        {
            Rarity = FeatureRarity.Rare;
        }
    }
}
