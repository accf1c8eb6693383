/*
 * Collects IFormationFactory instances through injection. Params is injected under the
 * "FormationFactories" name, and the post-construct InitList fills the list from it, so Params
 * must be set before InitList runs.
 */
using Assets.Scripts.System.Level.FormationFactories;

namespace Assets.Scripts.System.Level.Model
{
    internal class FormationCollection : InjectionResolverCollection<IFormationFactory>
    {
        public const string InjectionName = "FormationFactories";

        [Inject(InjectionName)]
        public InjectionResolverParams Params { get; set; }

        [PostConstruct]
        public void InitList()
        {
            FillList(Params);
        }
    }
}
