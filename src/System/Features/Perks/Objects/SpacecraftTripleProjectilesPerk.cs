/*
 * Sets up the multiple-projectiles base with the value 3 from level 30, as Rare. Its dependency
 * list names SpacecraftDoubleProjectilesPerk at probability multiplier 1, with Mode left at its
 * default.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftTripleProjectilesPerk : SpacecraftProjectileMultipleProjectilesPerk
    {
        public SpacecraftTripleProjectilesPerk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 30,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    ProbabilityMultiplier = 1,
                    PerkDependencies = new List<PerkDependenciesConfiguration>
                    {
                        new PerkDependenciesConfiguration {DependencyType = typeof(SpacecraftDoubleProjectilesPerk)},
                    },
                },
            },
            3)
        {
            Rarity = FeatureRarity.Rare;
            MaxActiveCount = 1;
            // Priority 9 sits between the double (10) and quadruple (8) perks.
            ActivationPriority = 9;
        }
    }
}
