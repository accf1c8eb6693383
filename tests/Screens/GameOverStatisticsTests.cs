/*
 * Starts the game-over scene through the hosted scene base and checks its killing log against the
 * kill table. The kill table comes from the MetricsController bound by the newest context root,
 * and it is filled before the scene is loaded again, so the panel reads the new counts when it
 * appears. Rows are compared as a sorted set.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Components.GameOver.Views;
using Assets.Scripts.System.Controllers;
using Host;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Screens
{
    public class GameOverStatisticsTests : HostedSceneTests
    {
        [Fact]
        public void TheKillingLogListsTheKillsOfEveryEnemyAndTheirTotal()
        {
            Start("GameOver");
            // The last ContextViewBase among the scene roots is the one the GameOver start just
            // created, and its binder hands out the MetricsController whose kill table is read
            // here.
            var kills = SceneTable.Roots.OfType<ContextViewBase>().Last().InjectionBinder.GetInstance<MetricsController>()
                .Metrics.PlayerMetrics.KillTable;
            // Two Minion kills and one Squid kill make a total of 3, which is the figure checked
            // below.
            kills.Increment("Minion");
            kills.Increment("Minion");
            kills.Increment("Squid");

            // The panel asks for the statistics as it appears.
            Player.LoadScene("GameOver");
            var log = SceneTable.Roots.OfType<KillingLogPanelView>().Last();
            Assert.Equal("Total kills: 3", log.TotalKillsText.text);
            // Blank rows are dropped and the rest sorted, so neither a trailing newline nor the
            // order the panel lists enemies in affects the check.
            Assert.Equal(new[] { "Minion\t2", "Squid\t1" }, log.KillListText.text.Split('\n').Where(row => row != "").OrderBy(row => row));
        }
    }
}
