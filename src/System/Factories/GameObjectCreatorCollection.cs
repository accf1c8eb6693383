/*
 * Collects the game object creators: once injection has set Params, the PostConstruct hook hands
 * them to the inherited FillList.
 */
namespace Assets.Scripts.System.Factories
{
    /// <summary>
    /// The creators bound under the GOCreatorInjection name.
    /// </summary>
    public class GameObjectCreatorCollection : InjectionResolverCollection<IGameObjectCreator>
    {
        public const string InjectionName = "GOCreatorInjection";

        [Inject(InjectionName)]
        public InjectionResolverParams Params { get; set; }

        [PostConstruct]
        public void InitList()
        {
            FillList(Params);
        }
    }
}
