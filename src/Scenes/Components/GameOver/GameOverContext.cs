namespace Assets.Scripts.Scenes.Components.GameOver
{
    using Assets.Scripts.Scenes.Components.GameOver.Commands;
    using Assets.Scripts.Scenes.Components.GameOver.Mediators;
    using Assets.Scripts.Scenes.Components.GameOver.Models.Signals;
    using Assets.Scripts.Scenes.Components.GameOver.Views;
    using strange.extensions.context.impl;

    /// <summary>
    /// Wires the game over screen: one statistics signal shared by all, requests answered by a
    /// command, and the killing log's mediator, which asks for them.
    /// </summary>
    public class GameOverContext : UiContextBase
    {
        public GameOverContext() : base(false){}

        public override void MapBindings()
        {
            base.MapBindings();
            Classes();
            SingletonSignals();
            Commands();
            Mediators();
        }

        private void Classes()
        {
        }

        private void SingletonSignals()
        {
            // Singleton so the command and the listeners get the same signal.
            InjectionBinder.Bind<SendStatisticsSignal>().ToSingleton();
        }

        private void Commands()
        {
            CommandBinder.Bind<RequestStatisticsSignal>().To<RequestStatisticsCommand>();
        }

        private void Mediators()
        {
            MediationBinder.Bind<KillingLogPanelView>().To<KillingLogPanelMediator>();
        }
    }
}
