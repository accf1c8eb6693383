/*
 * UI injection context on top of MainDataContext. MapBindings keeps the base bindings, then
 * registers reflected types implementing the UI creator and configurator interfaces as named
 * collections. It also binds the GameObject and UI creator controllers as singletons.
 */
namespace Assets.Scripts.Scenes
{
    using Assets.Scripts.Scenes.Components.MainData;
    using Assets.Scripts.System.Controllers;
    using Assets.Scripts.System.Factories;
    using Assets.Scripts.System.Helpers;

    public class UiContextBase : MainDataContext
    {
        public UiContextBase(bool replaceInjectionContainer = false) : base(replaceInjectionContainer)
        {
        }

        public override void MapBindings()
        {
            base.MapBindings();

            // Every type implementing IUiGameObjectCreator is gathered by reflection into one
            // collection bound as IGameObjectCreator under the given name; configurators below
            // work the same way.
            InjectCollection<IGameObjectCreator, GameObjectCreatorCollection>(ReflectionHelpers
                .GetTypesThatImplements<IUiGameObjectCreator>(), "GOCreatorInjection");

            InjectCollection<IGameObjectConfigurator, GameObjectConfiguratorCollection>(ReflectionHelpers
                .GetTypesThatImplements<IUiGameObjectConfigurator>(), "GOConfigInjection");

            InjectionBinder.Bind<GameObjectController>().ToSingleton();
            InjectionBinder.Bind<UiCreatorController>().ToSingleton();
        }
    }
}
