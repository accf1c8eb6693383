/*
 * Sets up a missile stat perk from level 15 with the values 0.1f and 0.1f. Its dependency list
 * uses Or mode at probability multiplier 1 and names the damage-10 and fire-rate-10 missile perks.
 * The level 40 combo names this type in its own list.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.System.Helpers;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class MissileUpDamage10FireRate10Perk : MissilePerk
    {
        public MissileUpDamage10FireRate10Perk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 15,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    Mode = MultiplePerkDependencyConfiguration.LogicMode.Or,
                    ProbabilityMultiplier = 1,
                    PerkDependencies = new List<PerkDependenciesConfiguration>
                    {
                        new PerkDependenciesConfiguration {DependencyType = typeof(MissileUpDamage10Perk)},
                        new PerkDependenciesConfiguration {DependencyType = typeof(MissileUpFireRate10Perk)},
                    },
                },
            },
            0.1f, 0.1f)
        {
            Rarity = FeatureRarity.Uncommon;
            // Only one copy can be active at a time.
            MaxActiveCount = 1;
        }
    }
}
