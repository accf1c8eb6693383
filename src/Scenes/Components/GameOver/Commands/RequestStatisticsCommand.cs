/*
 * Builds the game over statistics from the player's kill table and sends them out on
 * SendStatisticsSignal. TotalKills is the sum of all kill counts in the table, and the table
 * itself goes into KillCountTable. With an empty table, TotalKills keeps the value it had when
 * GameOverStatistics was created.
 */
namespace Assets.Scripts.Scenes.Components.GameOver.Commands
{
    using Assets.Scripts.Scenes.Components.GameOver.Models.Signals;
    using Assets.Scripts.Scenes.Components.Statistics.Models;
    using Assets.Scripts.System.Controllers;

    using strange.extensions.command.impl;

    public class RequestStatisticsCommand : Command
    {
        [Inject]
        public MetricsController MetricsController { get; set; }
        
        [Inject]
        public SendStatisticsSignal SendStatisticsSignal { get; set; }

        private GameOverStatistics _statistics = new GameOverStatistics();

        public override void Execute()
        {
            foreach (var killCount in MetricsController.Metrics.PlayerMetrics.KillTable)
                _statistics.TotalKills += killCount.Value;
            _statistics.KillCountTable = MetricsController.Metrics.PlayerMetrics.KillTable;

            SendStatisticsSignal.Dispatch(_statistics);
        }
    }
}
