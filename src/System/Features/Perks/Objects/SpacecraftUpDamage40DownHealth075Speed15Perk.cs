/*
 * Sets up a stat perk from level 20 with -0.075f, 0, -0.15f and 0.4f, as Uncommon. Its dependency
 * list uses Or mode at probability multiplier 3 and names the four level 15 trade-off perks. The
 * same four are listed by the fire-rate counterpart of this perk.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.System.Features.Perks.Objects;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftUpDamage40DownHealth075Speed15Perk : SpacecraftStatsPerk
    {
        public SpacecraftUpDamage40DownHealth075Speed15Perk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 20,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    Mode = MultiplePerkDependencyConfiguration.LogicMode.Or,
                    ProbabilityMultiplier = 3,
                    PerkDependencies = new List<PerkDependenciesConfiguration>
                    {
                        new PerkDependenciesConfiguration { DependencyType = typeof(SpacecraftUpDamage40DownHealth075Perk) },
                        new PerkDependenciesConfiguration { DependencyType = typeof(SpacecraftUpDamage40DownSpeed20Perk) },
                        new PerkDependenciesConfiguration { DependencyType = typeof(SpacecraftUpFireRate40DownSpeed30Perk) },
                        new PerkDependenciesConfiguration { DependencyType = typeof(SpacecraftUpFireRate40DownHealth075Perk) },
                    },
                },
            }, -0.075f, 0, -0.15f, 0.4f)
        {
            // MaxActiveCount is not set here, so it keeps the base default.
            Rarity = FeatureRarity.Uncommon;
        }
    }
}
