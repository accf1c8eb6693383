/*
 * Sets up a missile stat perk from level 40 with the values 0.2f and 0.2f, as Epic. Its dependency
 * list uses Or mode at probability multiplier 1 and names three types: the level 15 combo and the
 * fire-rate-20 and damage-20 missile perks.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.System.Helpers;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class MissileUpDamage20FireRate20Perk : MissilePerk
    {
        public MissileUpDamage20FireRate20Perk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 40,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    Mode = MultiplePerkDependencyConfiguration.LogicMode.Or,
                    ProbabilityMultiplier = 1,
                    PerkDependencies = new List<PerkDependenciesConfiguration>
                    {
                        new PerkDependenciesConfiguration {DependencyType = typeof(MissileUpDamage10FireRate10Perk)},
                        new PerkDependenciesConfiguration {DependencyType = typeof(MissileUpFireRate20Perk)},
                        new PerkDependenciesConfiguration {DependencyType = typeof(MissileUpDamage20Perk)},
                    },
                },
            },
            0.2f, 0.2f)
        {
            // Unlike the level 15 combo, MaxActiveCount is left at the base default here.
            Rarity = FeatureRarity.Epic;
        }
    }
}
