using System.Collections.Generic;

namespace Assets.Scripts.System.Features.Perks
{
    /// <summary>
    /// Perks a locked perk waits for: all of them (And, the default) or any one (Or). Once met,
    /// the perk is added ProbabilityMultiplier times to the perks on offer.
    /// </summary>
    public class MultiplePerkDependencyConfiguration
    {
        public enum LogicMode
        {
            And,
            Or
        }

        public MultiplePerkDependencyConfiguration()
        {
            Mode = LogicMode.And;
            ProbabilityMultiplier = 1;
            PerkDependencies = new List<PerkDependenciesConfiguration>();
        }

        public LogicMode Mode { get; set; }

        public float ProbabilityMultiplier { get; set; }

        public List<PerkDependenciesConfiguration> PerkDependencies { get; set; }
    }
}
