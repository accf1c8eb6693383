/*
 * InitializeSpacecraftsInfo lists every playable ship from the SpacecraftController and marks a
 * ship unlocked when its Name is among the unlocked ships. It copies the run count and boss kill
 * total from the per-ship metrics. The list stays null until that call.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.StellarNet.Models;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.Scenes.StellarNet.ViewModels
{
    /// <summary>
    /// The spacecraft tab: every playable ship, whether it is unlocked, and its runs and boss
    /// kills.
    /// </summary>
    public class StellarNetSpacecraftsViewModel
    {
        [Inject]
        public MetricsController MetricsController { get; set; }

        [Inject]
        public SpacecraftController SpacecraftController { get; set; }

        public List<SpacecraftInfo> Spacecrafts { get; private set; }

        public void InitializeSpacecraftsInfo()
        {
            var shipMetrics = MetricsController.Metrics.PlayerMetrics.SpacecraftRelatedMetrics;
            // Collected once, before the loop; ships are matched by Name.
            var unlocked = SpacecraftController.GetUnlockedSpacecrafts().Select(s => s.Name).ToList();
            Spacecrafts = SpacecraftController.GetPlayableSpacecrafts().Select(s =>
            {
                var info = new SpacecraftInfo
                {
                    Name = s.Name,
                    DisplayName = s.DisplayName,
                    IsUnlocked = unlocked.Contains(s.Name)
                };
                PlayerSpacecraftMetric metric;
                // The metrics table may be null or may lack this ship; then Runs and BossKills
                // keep the values a new SpacecraftInfo starts with.
                if (shipMetrics != null && shipMetrics.TryGetValue(s.Name, out metric))
                {
                    info.Runs = metric.Runs;
                    info.BossKills = metric.BossesKillTable.Total;
                }
                return info;
            }).ToList();
        }
    }
}
