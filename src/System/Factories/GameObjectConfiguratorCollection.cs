/*
 * Collects the game object configurators: once injection has set Params, the PostConstruct hook
 * hands them to the inherited FillList.
 */
namespace Assets.Scripts.System.Factories
{
    /// <summary>
    /// The configurators bound under the GOConfigInjection name.
    /// </summary>
    public class GameObjectConfiguratorCollection : InjectionResolverCollection<IGameObjectConfigurator>
    {
        public const string InjectionName = "GOConfigInjection";

        [Inject(InjectionName)]
        public InjectionResolverParams Params { get; set; }

        [PostConstruct]
        public void InitList()
        {
            FillList(Params);
        }
    }
}
