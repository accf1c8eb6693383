/*
 * Sets up a Rare stat perk from level 20 with only the third slot set, to 0.3f. Its dependency
 * list names SpacecraftUpSpeed15Perk at probability multiplier 4, with Mode left at its default.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.System.Features.Perks.Objects;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftUpSpeed30Perk : SpacecraftStatsPerk
    {
        public SpacecraftUpSpeed30Perk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 20,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    ProbabilityMultiplier = 4,
                    PerkDependencies = new List<PerkDependenciesConfiguration>
                    {
                        new PerkDependenciesConfiguration {DependencyType = typeof(SpacecraftUpSpeed15Perk)},
                    },
                },
            },
            0, 0, 0.3f, 0)
        {
            Rarity = FeatureRarity.Rare;
            // Only one copy can be active.
            MaxActiveCount = 1;
        }
    }
}
