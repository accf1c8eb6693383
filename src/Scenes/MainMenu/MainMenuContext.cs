/*
 * Dependency-injection context for the main menu scene. MapBindings calls its binding groups in a
 * fixed order after the base bindings. Only the mediator group adds a binding: MainMenuView is
 * mediated by MainMenuMediator.
 */
using Assets.Scripts.Scenes.MainMenu.Mediators;
using Assets.Scripts.Scenes.MainMenu.Views;

namespace Assets.Scripts.Scenes.MainMenu
{
    public class MainMenuContext : UiContextBase
    {
        public MainMenuContext() : base(false) {}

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
        }

        private void Commands()
        {
        }

        private void Mediators()
        {
            // Each MainMenuView that gets registered receives a MainMenuMediator, which has the
            // view injected as View.
            MediationBinder.Bind<MainMenuView>().To<MainMenuMediator>();
        }
    }
}
