/*
 * Sets up a Rare stat perk from level 20 with only the first slot set, to 0.2f. Its dependency
 * list names SpacecraftUpHealth10Perk at probability multiplier 5, higher than the 4 used by the
 * other stat chains.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftUpHealth20Perk : SpacecraftStatsPerk
    {
        public SpacecraftUpHealth20Perk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 20,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    ProbabilityMultiplier = 5,
                    PerkDependencies = new List<PerkDependenciesConfiguration>
                    {
                        new PerkDependenciesConfiguration {DependencyType = typeof(SpacecraftUpHealth10Perk)},
                    },
                },
            },
            0.2f, 0, 0, 0)
        {
            Rarity = FeatureRarity.Rare;
            // Only one copy can be active; SpacecraftUpHealth30Perk lists this type in its own
            // dependencies.
            MaxActiveCount = 1;
        }
    }
}
