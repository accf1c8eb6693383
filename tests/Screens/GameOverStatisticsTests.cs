using Assets.Scripts.Scenes.Components.GameOver.Commands;
using Assets.Scripts.Scenes.Components.GameOver.Models.Signals;
using Assets.Scripts.Scenes.Components.Statistics.Models;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Slam.Model;
using Xunit;

namespace Tests.Screens
{
    public class GameOverStatisticsTests
    {
        [Fact]
        public void KillsOfEveryEnemyAddUpToTheTotal()
        {
            var database = new MetricDatabase();
            database.PlayerMetrics.KillTable.Increment("Minion");
            database.PlayerMetrics.KillTable.Increment("Minion");
            database.PlayerMetrics.KillTable.Increment("Squid");
            var signal = new SendStatisticsSignal();
            GameOverStatistics sent = null;
            signal.AddListener(s => sent = s);

            new RequestStatisticsCommand
            {
                MetricsController = new MetricsController { Metrics = database },
                SendStatisticsSignal = signal
            }.Execute();

            Assert.Equal(3, sent.TotalKills);
            Assert.Equal(2, sent.KillCountTable["Minion"]);
        }
    }
}
