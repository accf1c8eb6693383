/*
 * Copies the completed achievement names from the injected MetricsController into a list when
 * InitializeAchievements runs; until then CompletedAchievements is null.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Controllers;

namespace Assets.Scripts.Scenes.StellarNet.ViewModels
{
    /// <summary>
    /// The achievements completed so far.
    /// </summary>
    public class StellarNetAchievementViewModel
    {
        [Inject]
        public MetricsController MetricsController { get; set; }

        public List<string> CompletedAchievements { get; private set; }

        public void InitializeAchievements()
        {
            // ToList takes a snapshot, so later completions need another call.
            CompletedAchievements = MetricsController.Metrics.AchievementMetrics.CompletedAchievements.ToList();
        }
    }
}
