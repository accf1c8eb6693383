using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.StellarNet.Models;
using Assets.Scripts.System.Controllers;

namespace Assets.Scripts.Scenes.StellarNet.ViewModels
{
    /// <summary>
    /// The mission tab: every mission with the times it was offered and completed, counted by
    /// the mission counter of the feature metrics.
    /// </summary>
    public class StellarNetMissionViewModel
    {
        [Inject]
        public MetricsController MetricsController { get; set; }

        [Inject]
        public MissionController MissionController { get; set; }

        public List<MissionInfo> Missions { get; private set; }

        /// <summary>
        /// Missions completed at least once.
        /// </summary>
        public int CompletedMissions { get; private set; }

        public int TotalMissions { get; private set; }

        /// <summary>
        /// Every completion, repeats included.
        /// </summary>
        public int TotalCompleteMissions { get; private set; }

        public void InitializeMissions()
        {
            var counter = MetricsController.Metrics.FeatureMetrics.MissionsCounter;
            Missions = MissionController.MissionCollection.Select(m => new MissionInfo
            {
                Id = m.GetType().Name,
                Type = m.MissionType,
                Offered = counter.HasBeenSeen(m) ? counter.Appearances[m.GetType().Name] : 0,
                Completed = counter.GetActions(m)
            }).ToList();
            TotalMissions = Missions.Count;
            CompletedMissions = Missions.Count(m => m.Completed > 0);
            TotalCompleteMissions = Missions.Sum(m => m.Completed);
        }
    }
}
