/*
 * Epic level-30 laser perk, one activation at most, passing 0.15 to LaserPerk.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class LaserUpDamage15Perk : LaserPerk
    {
        public LaserUpDamage15Perk()
            : base(new PerkAvailabilityConfiguration
            {
                Level = 30,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    ProbabilityMultiplier = 1,
                    PerkDependencies = new List<PerkDependenciesConfiguration> { new PerkDependenciesConfiguration
                    {
                        // Single dependency on LaserUpDamage075Perk with multiplier 1 and the
                        // default Mode, making this the second step of the laser damage chain.
                        DependencyType = typeof(LaserUpDamage075Perk)
                    }
                }}}, 0.15f)
        {
            Rarity = FeatureRarity.Epic;
            MaxActiveCount = 1;
        }

    }
}
