/*
 * Sets up a Rare stat perk from level 30 with -0.075f, -0.1f, -0.1f and 0.6f. Its dependency list
 * uses Or mode at probability multiplier 3 and names the two level 20 trade-off perks: the
 * fire-rate one and the damage one.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.System.Features.Perks.Objects;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftUpDamage60DownHealth075Speed10FireRate10Perk : SpacecraftStatsPerk
    {
        public SpacecraftUpDamage60DownHealth075Speed10FireRate10Perk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 30,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    Mode = MultiplePerkDependencyConfiguration.LogicMode.Or,
                    ProbabilityMultiplier = 3,
                    PerkDependencies = new List<PerkDependenciesConfiguration>
                    {
                        new PerkDependenciesConfiguration { DependencyType = typeof(SpacecraftUpFireRate40DownHealth075Speed15Perk) },
                        new PerkDependenciesConfiguration {DependencyType = typeof(SpacecraftUpDamage40DownHealth075Speed15Perk)},
                    },
                },
            }, -0.075f, -0.1f, -0.1f, 0.6f)
        {
            // No MaxActiveCount is set, so the base default applies.
            Rarity = FeatureRarity.Rare;
        }
    }
}
