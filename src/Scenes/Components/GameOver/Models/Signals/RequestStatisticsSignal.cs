/*
 * Signal with no payload that asks for the game over statistics. GameOverContext binds it to
 * RequestStatisticsCommand.
 */
namespace Assets.Scripts.Scenes.Components.GameOver.Models.Signals
{
    using strange.extensions.signal.impl;

    public class RequestStatisticsSignal : Signal
    {
        public RequestStatisticsSignal()
        {

        }
    }
}
