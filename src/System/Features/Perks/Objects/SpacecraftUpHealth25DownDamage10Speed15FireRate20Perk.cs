/*
 * Sets up a Rare stat perk from level 30 with 0.25f, -0.2f, -0.15f and -0.1f, so only the first
 * slot is positive. Its dependency list uses Or mode at probability multiplier 3 and names the two
 * level 20 trade-off perks.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.System.Features.Perks.Objects;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftUpHealth25DownDamage10Speed15FireRate20Perk : SpacecraftStatsPerk
    {
        public SpacecraftUpHealth25DownDamage10Speed15FireRate20Perk() : base(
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
            }, 0.25f, -0.2f, -0.15f, -0.1f)
        {
            // No MaxActiveCount is set, so the base default applies.
            Rarity = FeatureRarity.Rare;
        }
    }
}
