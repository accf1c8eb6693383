/*
 * Uncommon cannon perk at level 15, capped at one activation, passing 0.075 for both of
 * CannonPerk's numeric arguments.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class CannonUpDamage075FireRate075Perk : CannonPerk
    {
        public CannonUpDamage075FireRate075Perk()
            : base(new PerkAvailabilityConfiguration
            {
                Level = 15,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    Mode = MultiplePerkDependencyConfiguration.LogicMode.Or,
                    ProbabilityMultiplier = 1,
                    PerkDependencies = new List<PerkDependenciesConfiguration> { new PerkDependenciesConfiguration
                    {
                        // Lists both single-stat level-0 cannon perks, CannonUpDamage10Perk and
                        // CannonUpFireRate10Perk, joined in Or mode with probability multiplier 1,
                        // so this combo sits one step above them.
                        DependencyType = typeof(CannonUpDamage10Perk)
                    }, new PerkDependenciesConfiguration
                    {
                        DependencyType = typeof(CannonUpFireRate10Perk)
                    }
                }}}, 0.075f, 0.075f)
        {
            Rarity = FeatureRarity.Uncommon;
            MaxActiveCount = 1;
        }
    }

}
