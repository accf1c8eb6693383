/*
 * Carries GameOverStatistics to listeners. GameOverContext binds it as a singleton, so the command
 * and the listeners share one instance.
 */
namespace Assets.Scripts.Scenes.Components.GameOver.Models.Signals
{
    using Assets.Scripts.Scenes.Components.Statistics.Models;

    using strange.extensions.signal.impl;

    public class SendStatisticsSignal : Signal<GameOverStatistics>
    {
        public SendStatisticsSignal()
        {

        }
    }
}
