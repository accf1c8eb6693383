/*
 * Sets up the radial multiple-projectiles base with the value 4 from level 50, as Epic. Its
 * dependency list names SpacecraftTripleRadialProjectilesPerk at probability multiplier 2, with
 * Mode left at its default.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftQuadrupleRadialProjectilesPerk : SpacecraftProjectileMultipleRadialProjectilesPerk
    {
        public SpacecraftQuadrupleRadialProjectilesPerk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 50,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    ProbabilityMultiplier = 2,
                    PerkDependencies = new List<PerkDependenciesConfiguration>
                    {
                        new PerkDependenciesConfiguration {DependencyType = typeof(SpacecraftTripleRadialProjectilesPerk)},
                    },
                },
            },
            4)
        {
            Rarity = FeatureRarity.Epic;
            MaxActiveCount = 1;
            // Priority 8 places it between the radial triple (9) and radial quintuple (7) perks of
            // the same chain.
            ActivationPriority = 8;
        }
    }
}
