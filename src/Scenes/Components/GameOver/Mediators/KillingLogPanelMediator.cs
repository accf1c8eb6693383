using System.Collections.Generic;
using Assets.Scripts.Scenes.Components.GameOver.Models.Signals;
using Assets.Scripts.Scenes.Components.GameOver.Views;
using Assets.Scripts.Scenes.Components.Statistics.Models;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.Scenes.Components.GameOver.Mediators
{
    /// <summary>
    /// Asks for the game over statistics as the killing log appears, and shows them on it.
    /// </summary>
    public class KillingLogPanelMediator : Mediator
    {
        [Inject]
        public KillingLogPanelView View { get; set; }

        [Inject]
        public RequestStatisticsSignal RequestStatisticsSignal { get; set; }

        [Inject]
        public SendStatisticsSignal SendStatisticsSignal { get; set; }

        public override void OnRegister()
        {
            // Listens before asking, since the command answers at once.
            SendStatisticsSignal.AddListener(ShowStatistics);
            RequestStatisticsSignal.Dispatch();
        }

        public override void OnRemove()
        {
            SendStatisticsSignal.RemoveListener(ShowStatistics);
        }

        private void ShowStatistics(GameOverStatistics statistics)
        {
            View.UpdateTotalKillsText(statistics.TotalKills);
            View.UpdateKillListText(new Dictionary<string, int>(statistics.KillCountTable));
        }
    }
}
