using System;
using System.Collections.Generic;
using Assets.Scripts.System.Features.Configs;

namespace Assets.Scripts.System.Features.Perks
{
    /// <summary>
    /// A perk picked between levels. ActiveCount counts its stacked picks; Activate applies them
    /// when a level starts and Deactivate takes them back when it ends.
    /// </summary>
    public interface IPerk : IFeature
    {
        PerkAvailabilityConfiguration AvailabilityConfiguration { get; }

        int MaxActiveCount { get; }

        int ActivationPriority { get; }

        bool IncludeOnInitialSelection { get; }

        bool CanBeUsedOnEndless { get; }

        bool IsActive { get; }

        Type ConfigType { get; }

        void Configure(FeatureConfig config);

        void Activate();

        void Deactivate();

        bool CanBePicked();

        bool CanBeUnlocked(List<IPerk> activePerks);
    }
}
