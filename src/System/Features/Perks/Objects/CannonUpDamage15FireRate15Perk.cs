/*
 * Epic cannon perk at level 30 that passes 0.15 for both CannonPerk arguments. Unlike its sibling
 * cannon perks it sets no MaxActiveCount, so it keeps whatever value the base assigns.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class CannonUpDamage15FireRate15Perk : CannonPerk
    {
        #region Constructors

        public CannonUpDamage15FireRate15Perk()
            : base(new PerkAvailabilityConfiguration
            {
                Level = 30,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    Mode =  MultiplePerkDependencyConfiguration.LogicMode.Or,
                    ProbabilityMultiplier = 1,
                    PerkDependencies = new List<PerkDependenciesConfiguration>
                    {
                        new PerkDependenciesConfiguration
                        {
                            // Three dependencies joined in Or mode with multiplier 1: the 0.075
                            // combo perk and the two 20 percent single-stat cannon perks, each of
                            // which in turn lists a level-0 cannon perk.
                            DependencyType = typeof(CannonUpDamage075FireRate075Perk)
                        },
                        new PerkDependenciesConfiguration
                        {
                            DependencyType = typeof(CannonUpFireRate20Perk)
                        },
                        new PerkDependenciesConfiguration
                        {
                            DependencyType = typeof(CannonUpDamage20Perk)
                        },
                    }
                }
            }, 0.15f, 0.15f)
        {
            Rarity = FeatureRarity.Epic;
        }

        #endregion
    }
}
