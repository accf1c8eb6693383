/*
 * Uncommon level-15 health-to-fire-rate perk, one activation at most, passing 0.35 and 0.15 to
 * SpacecraftHealthToFireratePerk.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Perks.Observable;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftIfHealth20FireRateTo15Perk : SpacecraftHealthToFireratePerk
    {
        public SpacecraftIfHealth20FireRateTo15Perk() : base(new PerkAvailabilityConfiguration
        {
            Level = 15,
            BlockingDependencies = new MultiplePerkDependencyConfiguration
            {
                Mode = MultiplePerkDependencyConfiguration.LogicMode.Or,
                ProbabilityMultiplier = 3,
                PerkDependencies = new List<PerkDependenciesConfiguration>{new PerkDependenciesConfiguration
                {
                    // Or-mode dependencies with multiplier 3 on all three level-0 perks of this
                    // family, covering speed, fire rate and damage rather than only the fire rate
                    // one.
                    DependencyType = typeof(SpacecraftIfHealth10SpeedTo30Perk)
                },new PerkDependenciesConfiguration
                {
                    DependencyType = typeof(SpacecraftIfHealth10FireRateTo30Perk)
                },new PerkDependenciesConfiguration
                {
                    DependencyType = typeof(SpacecraftIfHealth10DamageTo30Perk)
                },}
            }
        }, 0.35f, 0.15f)
        {
            Rarity = FeatureRarity.Uncommon;
            MaxActiveCount = 1;
        }
    }
}
