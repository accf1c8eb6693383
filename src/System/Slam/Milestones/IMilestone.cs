using System.Collections.Generic;
using System.ComponentModel;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam.Milestones
{
    /// <summary>
    /// A goal watched on the metrics of its scope; it reports Progress and turns IsCompleted.
    /// </summary>
    public interface IMilestone : INotifyPropertyChanged
    {
        string Id { get; }

        MilestoneType Type { get; }

        ICollection<string> Dependencies { get; }

        bool IsMission { get; }

        bool HasProgress { get; }

        float Goal { get; }

        float Progress { get; }

        bool IsCompleted { get; set; }

        bool IsUnlocked { get; set; }

        void SetMetrics(MetricDatabase database);

        void Cleanup();
    }
}
