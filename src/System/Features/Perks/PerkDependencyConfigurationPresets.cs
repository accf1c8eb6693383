/*
 * Lists the five drone perk types as dependency entries for perks that need a drone; each entry
 * holds only the perk type.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Perks.Objects;

namespace Assets.Scripts.System.Features.Perks
{
    public static class PerkDependencyConfigurationPresets
    {
        /// <summary>
        /// One dependency per drone perk, for perks that need any drone (Or mode).
        /// </summary>
        public static List<PerkDependenciesConfiguration> AllDrones
        {
            get
            {
                // A new list on each read, so a caller that edits its list doesn't change what
                // others get.
                return new List<PerkDependenciesConfiguration>
                {
                    new PerkDependenciesConfiguration {DependencyType = typeof(CopycatDronePerk)},
                    new PerkDependenciesConfiguration {DependencyType = typeof(FlamethrowerDronePerk)},
                    new PerkDependenciesConfiguration {DependencyType = typeof(VomitDronePerk)},
                    new PerkDependenciesConfiguration {DependencyType = typeof(HealingDronePerk)},
                    new PerkDependenciesConfiguration {DependencyType = typeof(ShieldDronePerk)},
                };
            }
        }
    }
}
