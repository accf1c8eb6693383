/*
 * Sets up a missile stat perk from level 20 with the values 0.2f and 0. Its dependency list names
 * only MissileUpFireRate10Perk at probability multiplier 1. Mode is not set, so it keeps the
 * default.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class MissileUpFireRate20Perk : MissilePerk
    {
        public MissileUpFireRate20Perk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 20,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    ProbabilityMultiplier = 1,
                    PerkDependencies = new List<PerkDependenciesConfiguration>
                    {
                        new PerkDependenciesConfiguration {DependencyType = typeof(MissileUpFireRate10Perk)},
                    },
                },
            },
            0.2f, 0)
        {
            Rarity = FeatureRarity.Uncommon;
            // Only one copy can be active.
            MaxActiveCount = 1;
        }
    }
}
