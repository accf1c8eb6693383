/*
 * Sets up a stat perk from level 20 with only the fourth fraction set, to 0.2f, as Rare. Its
 * dependency list names SpacecraftUpDamage10Perk at probability multiplier 4.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftUpDamage20Perk : SpacecraftStatsPerk
    {
        public SpacecraftUpDamage20Perk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 20,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    ProbabilityMultiplier = 4,
                    PerkDependencies = new List<PerkDependenciesConfiguration>
                    {
                        new PerkDependenciesConfiguration {DependencyType = typeof(SpacecraftUpDamage10Perk)},
                    },
                },
            },
            0, 0, 0, 0.2f)
        {
            Rarity = FeatureRarity.Rare;
            // Only one copy can be active, unlike the level 0 version, which keeps the default.
            MaxActiveCount = 1;
        }
    }
}
