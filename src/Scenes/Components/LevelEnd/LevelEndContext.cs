/*
 * Dependency setup for the level end screen. Only PerkSelectionViewModel is bound, as a singleton,
 * so every view in this context that injects it gets the same instance. The signal, command and
 * mediator groups bind nothing.
 */
namespace Assets.Scripts.Scenes.Components.LevelEnd
{
    using Assets.Scripts.System.ViewModels;
    using strange.extensions.context.impl;

    public class LevelEndContext : UiContextBase
    {
        public LevelEndContext() : base(false){}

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
            InjectionBinder.Bind<PerkSelectionViewModel>().ToSingleton();
        }

        private void SingletonSignals()
        {
        }

        private void Commands()
        {
        }

        private void Mediators()
        {
        }
    }
}
