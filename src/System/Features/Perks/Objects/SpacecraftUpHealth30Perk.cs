/*
 * Sets up an Epic stat perk from level 40 with only the first slot set, to 0.3f. Its dependency
 * list names SpacecraftUpHealth20Perk at probability multiplier 5.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftUpHealth30Perk : SpacecraftStatsPerk
    {
        public SpacecraftUpHealth30Perk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 40,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    ProbabilityMultiplier = 5,
                    PerkDependencies = new List<PerkDependenciesConfiguration>
                    {
                        new PerkDependenciesConfiguration { DependencyType = typeof(SpacecraftUpHealth20Perk) },
                    },
                },
            },
            0.3f, 0, 0, 0)
        {
            Rarity = FeatureRarity.Epic;
            // Only one copy can be active at a time.
            MaxActiveCount = 1;
        }
    }
}
