using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Resources;

namespace Assets.Scripts.Scenes.StellarNet.ViewModels
{
    /// <summary>
    /// The overview tab's figures over every run played, read from the global metrics.
    /// </summary>
    public class StellarNetOverviewViewModel
    {
        [Inject]
        public MetricsController MetricsController { get; set; }

        public int Runs { get; private set; }

        public int RunsCompleted { get; private set; }

        public int Deaths { get; private set; }

        public int Kills { get; private set; }

        /// <summary>
        /// Hours (whole days counted in) and minutes, as the flight time format shows them.
        /// </summary>
        public string TimeInGame { get; private set; }

        public void InitializeOverview()
        {
            var metrics = MetricsController.Metrics;
            Runs = metrics.GameMetrics.Runs;
            RunsCompleted = (int) metrics.GameMetrics.RunsFullyCompleted;
            Deaths = metrics.PlayerMetrics.Deaths;
            Kills = metrics.PlayerMetrics.KillTable.Total;
            var time = metrics.GameMetrics.TimeInGame;
            TimeInGame = string.Format(StellarNetResources.FlightTimeDisplayFormat, time.Days * 24 + time.Hours, time.Minutes);
        }
    }
}
