/*
 * Builds the boss tab's rows by matching the bosses StellarNetController lists against the
 * player's boss kill table, then reads the number of boss levels started. InitializeBossData must
 * run before BossData, TotalFights or TotalWins are read; until then BossData is null.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.StellarNet.Models;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models.Levels;

namespace Assets.Scripts.Scenes.StellarNet.ViewModels
{
    /// <summary>
    /// The boss tab: every boss in the order the run meets them, with the times it was beaten;
    /// fights are the boss levels started.
    /// </summary>
    public class StellarNetBossViewModel
    {
        [Inject]
        public MetricsController MetricsController { get; set; }

        [Inject]
        public StellarNetController StellarNetController { get; set; }

        public List<BossInfo> BossData { get; private set; }

        public int TotalFights { get; private set; }

        public int TotalWins { get; private set; }

        public void InitializeBossData()
        {
            var metrics = MetricsController.Metrics;
            var wins = metrics.PlayerMetrics.BossKillTable;
            BossData = StellarNetController.GetBosses().Select(boss =>
            {
                int count;
                // A boss missing from the table leaves count at zero, so its row shows no wins and
                // not defeated.
                wins.TryGetValue(boss.Name, out count);
                return new BossInfo { Id = boss.Name, Name = boss.DisplayName, Wins = count };
            }).ToList();

            int fights;
            // With no boss level started, fights stays zero.
            metrics.LevelMetrics.Levels.TryGetValue(LevelType.Boss, out fights);
            TotalFights = fights;
            // Taken from the table's Total rather than summed over the rows.
            TotalWins = wins.Total;
        }
    }
}
