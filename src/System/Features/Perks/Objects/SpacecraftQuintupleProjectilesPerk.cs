/*
 * Sets up the multiple-projectiles base with the value 5 from level 60, as Legendary. Its
 * dependency list names SpacecraftQuadrupleProjectilesPerk at probability multiplier 2, with Mode
 * left at its default.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftQuintupleProjectilesPerk : SpacecraftProjectileMultipleProjectilesPerk
    {
        public SpacecraftQuintupleProjectilesPerk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 60,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    ProbabilityMultiplier = 2,
                    PerkDependencies = new List<PerkDependenciesConfiguration>
                    {
                        new PerkDependenciesConfiguration {DependencyType = typeof(SpacecraftQuadrupleProjectilesPerk)},
                    },
                },
            },
            5)
        {
            Rarity = FeatureRarity.Legendary;
            MaxActiveCount = 1;
            // Priority 7 is the lowest in the chain, which runs double 10, triple 9, quadruple 8.
            ActivationPriority = 7;
        }
    }
}
