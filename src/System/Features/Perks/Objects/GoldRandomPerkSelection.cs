/*
 * Epic level-75 random perk selection passing 2 to RandomPerkSelectionBase, at the top of a chain
 * where Bronze passes 0 and Silver passes 1.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class GoldRandomPerkSelection : RandomPerkSelectionBase
    {
        public GoldRandomPerkSelection() : base(new PerkAvailabilityConfiguration
        {
            Level = 75,
            BlockingDependencies = new MultiplePerkDependencyConfiguration
            {
                ProbabilityMultiplier = 2,
                PerkDependencies = new List<PerkDependenciesConfiguration>
                {
                    new PerkDependenciesConfiguration
                    {
                        // Depends on SilverRandomPerkSelection with probability multiplier 2 and
                        // the default Mode.
                        DependencyType = typeof(SilverRandomPerkSelection)
                    }
                }
            }
        },2)
        {
            Rarity = FeatureRarity.Epic;
        }
    }
}
