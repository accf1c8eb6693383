/*
 * Sets up the radial multiple-projectiles base with the value 3 from level 30, as Rare. Its
 * dependency list names SpacecraftDoubleRadialProjectilesPerk at probability multiplier 1, with
 * Mode left at its default.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftTripleRadialProjectilesPerk : SpacecraftProjectileMultipleRadialProjectilesPerk
    {
        public SpacecraftTripleRadialProjectilesPerk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 30,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    ProbabilityMultiplier = 1,
                    PerkDependencies = new List<PerkDependenciesConfiguration>
                    {
                        new PerkDependenciesConfiguration {DependencyType = typeof(SpacecraftDoubleRadialProjectilesPerk)},
                    },
                },
            },
            3)
        {
            Rarity = FeatureRarity.Rare;
            MaxActiveCount = 1;
            // Priority 9 sits between the radial double (10) and radial quadruple (8) perks.
            ActivationPriority = 9;
        }
    }
}
