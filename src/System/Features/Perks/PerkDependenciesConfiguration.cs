/*
 * Names, by type, a perk that another perk depends on.
 */
using System;

namespace Assets.Scripts.System.Features.Perks
{
    public class PerkDependenciesConfiguration
    {
        public Type DependencyType { get; set; }
    }
}
