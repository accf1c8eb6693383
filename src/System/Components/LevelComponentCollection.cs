/*
 * Injectable list of ILevelComponent that fills itself from the resolver parameters bound under
 * LevelComponentInjectionResolverName once injection completes.
 */
using Assets.Scripts.System.Models.Levels;

namespace Assets.Scripts.System.Components
{
    public class LevelComponentCollection : InjectionResolverCollection<ILevelComponent>
    {
        /// <summary>
        /// Binds through the constant below, so the injection name and the constant cannot drift
        /// apart.
        /// </summary>
        [Inject(LevelComponentInjectionResolverName)]
        public InjectionResolverParams Params { get; set; }

        public const string LevelComponentInjectionResolverName = "LevelComponent";

        [PostConstruct]
        public void InitList()
        {
            this.FillList(Params);
        }
    }
}
