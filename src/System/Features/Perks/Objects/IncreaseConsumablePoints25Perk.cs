/*
 * Epic level-40 perk passing 0.25 to IncreaseConsumablePointsPerkBase; unlike the 15 variant, it
 * sets no MaxActiveCount.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class IncreaseConsumablePoints25Perk : IncreaseConsumablePointsPerkBase
    {
        public IncreaseConsumablePoints25Perk() : base(0.25f, new PerkAvailabilityConfiguration
        {
            Level = 40,
            BlockingDependencies = new MultiplePerkDependencyConfiguration
            {
                Mode = MultiplePerkDependencyConfiguration.LogicMode.Or,
                ProbabilityMultiplier = 3,
                PerkDependencies = new List<PerkDependenciesConfiguration>{new PerkDependenciesConfiguration
                {
                    // Its only dependency is IncreaseConsumablePoints15Perk, in Or mode with
                    // probability multiplier 3.
                    DependencyType = typeof(IncreaseConsumablePoints15Perk)
                }
            }}})
        {
            Rarity = FeatureRarity.Epic;
        }

    }
}
