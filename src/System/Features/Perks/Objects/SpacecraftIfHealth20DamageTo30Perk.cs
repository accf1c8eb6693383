/*
 * Rare level-25 health-to-damage perk passing 0.35 and 0.3. Unlike the 0.15 variants, it sets no
 * MaxActiveCount here.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Perks.Observable;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftIfHealth20DamageTo30Perk : SpacecraftHealthToDamagePerk
    {
        public SpacecraftIfHealth20DamageTo30Perk() : base(new PerkAvailabilityConfiguration
        {
            Level = 25,
            BlockingDependencies = new MultiplePerkDependencyConfiguration
            {
                Mode = MultiplePerkDependencyConfiguration.LogicMode.Or,
                ProbabilityMultiplier = 3,
                PerkDependencies = new List<PerkDependenciesConfiguration>{new PerkDependenciesConfiguration
                {
                    // Or-mode dependencies with multiplier 3 on the three 0.35 and 0.15 perks for
                    // speed, fire rate and damage, which form the step after the level-0 perks.
                    DependencyType = typeof(SpacecraftIfHealth20SpeedTo15Perk)
                },new PerkDependenciesConfiguration
                {
                    DependencyType = typeof(SpacecraftIfHealth20FireRateTo15Perk)
                },new PerkDependenciesConfiguration
                {
                    DependencyType = typeof(SpacecraftIfHealth20DamageTo15Perk)
                },}
            }
        }, 0.35f, 0.3f)
        {
            Rarity = FeatureRarity.Rare;
        }
    }
}
