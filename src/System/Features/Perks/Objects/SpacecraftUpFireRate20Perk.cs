/*
 * Sets up a Rare stat perk from level 20 with only the second slot set, to 0.2f. Its dependency
 * list names SpacecraftUpFireRate10Perk at probability multiplier 4.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftUpFireRate20Perk : SpacecraftStatsPerk
    {
        public SpacecraftUpFireRate20Perk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 20,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    ProbabilityMultiplier = 4,
                    PerkDependencies = new List<PerkDependenciesConfiguration>
                    {
                        new PerkDependenciesConfiguration {DependencyType = typeof(SpacecraftUpFireRate10Perk)},
                    },
                },
            },
            0, 0.2f, 0, 0)
        {
            Rarity = FeatureRarity.Rare;
            // Only one copy can be active, unlike the level 0 version.
            MaxActiveCount = 1;
        }
    }
}
