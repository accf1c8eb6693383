/*
 * Sets up the multiple-projectiles base with the value 4 from level 50, as Epic. Its dependency
 * list names SpacecraftTripleProjectilesPerk at probability multiplier 2, with Mode left at its
 * default.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftQuadrupleProjectilesPerk : SpacecraftProjectileMultipleProjectilesPerk
    {
        public SpacecraftQuadrupleProjectilesPerk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 50,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    ProbabilityMultiplier = 2,
                    PerkDependencies = new List<PerkDependenciesConfiguration>
                    {
                        new PerkDependenciesConfiguration {DependencyType = typeof(SpacecraftTripleProjectilesPerk)},
                    },
                },
            },
            4)
        {
            Rarity = FeatureRarity.Epic;
            MaxActiveCount = 1;
            // Priority 8 places it between the triple (9) and quintuple (7) perks of the same
            // chain.
            ActivationPriority = 8;
        }
    }
}
