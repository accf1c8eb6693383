using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Features.Configs;

namespace Assets.Scripts.System.Features.Perks
{
    /// <summary>
    /// Availability and stacking rules shared by every perk.
    /// </summary>
    public abstract class PerkBase<T> : GenericFeatureBase<T>, IPerk where T : FeatureConfig
    {
        /// <summary>
        /// The stacking limit of perks that set none; -1 means no limit.
        /// </summary>
        public const int DefaultMaxActiveCount = 3;

        protected PerkBase(PerkAvailabilityConfiguration perkAvailabilityConfiguration)
        {
            AvailabilityConfiguration = perkAvailabilityConfiguration;
            Id = GetType().Name;
            MaxActiveCount = DefaultMaxActiveCount;
            CanBeUsedOnEndless = true;
        }

        public PerkAvailabilityConfiguration AvailabilityConfiguration { get; private set; }

        public int MaxActiveCount { get; protected set; }

        public int ActivationPriority { get; protected set; }

        public bool IncludeOnInitialSelection { get; protected set; }

        public bool CanBeUsedOnEndless { get; protected set; }

        public bool CanBePicked()
        {
            return MaxActiveCount < 0 || ActiveCount < MaxActiveCount;
        }

        /// <summary>
        /// True when the blocking dependencies are met by the active perks: all of them, or any
        /// one in Or mode.
        /// </summary>
        public bool CanBeUnlocked(List<IPerk> activePerks)
        {
            var dependencies = AvailabilityConfiguration.BlockingDependencies;
            if (dependencies == null) return true;

            var activeTypes = activePerks.Select(p => p.GetType()).ToList();
            return dependencies.Mode == MultiplePerkDependencyConfiguration.LogicMode.Or
                ? dependencies.PerkDependencies.Any(d => activeTypes.Contains(d.DependencyType))
                : dependencies.PerkDependencies.All(d => activeTypes.Contains(d.DependencyType));
        }
    }
}
