/*
 * Fills the overview tab's text fields with run, death, time, kill and wave figures once at Start.
 * Unlike the list tabs, it has no list view or key bindings, and it overrides Start instead of
 * DoStart.
 */
namespace Assets.Scripts.Scenes.StellarNet.Views
{
    using Assets.Scripts.IOToolkit.Resources;
    using Assets.Scripts.Scenes.StellarNet.Controls;
    using Assets.Scripts.Scenes.StellarNet.ViewModels;
    using UnityEngine.UI;

    internal class OverviewListItemTemplate : StellarNetItem
    {
        public Text Runs;
        public Text RunsCompleted;
        public Text Deaths;
        public Text TimeInGame;
        public Text Kills;
        public Text Waves;
        public Text WavesCount;

        #region Inject

        [Inject]
        public StellarNetOverviewViewModel StellarNetOverviewViewModel { get; set; }

        [Inject]
        public StellarNetProgressViewModel NetProgressViewModel { get; set; }

        #endregion

        protected override void Start()
        {
            base.Start();

            CompletedPercentage.UpdateValue(NetProgressViewModel.Overall);

            Runs.text = StellarNetOverviewViewModel.Runs.ToString();
            RunsCompleted.text = StellarNetOverviewViewModel.RunsCompleted.ToString();
            Deaths.text = StellarNetOverviewViewModel.Deaths.ToString();
            TimeInGame.text = StellarNetOverviewViewModel.TimeInGame;
            Kills.text = StellarNetOverviewViewModel.Kills.ToString();
            // Removes the "{0}" placeholder and the space on one side of it from the localized
            // format, leaving only the label. For example "Wave {0}" becomes "Wave" and "{0}
            // waves" becomes "waves". A placeholder with no adjacent space stays in the text.
            Waves.text = ResourceManager.GetString("WaveCount").Replace(" {0}", string.Empty).
                Replace("{0} ", string.Empty);
            // The wave count comes from the player metrics behind the view model's
            // MetricsController, not from the overview values used above.
            WavesCount.text = StellarNetOverviewViewModel.MetricsController.Metrics.PlayerMetrics.MaxWave.ToString();
        }
    }
}
