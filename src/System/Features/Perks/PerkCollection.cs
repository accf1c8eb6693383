namespace Assets.Scripts.System.Features.Perks
{
    /// <summary>
    /// Perks built from the params injected under the "Perks" name.
    /// </summary>
    public class PerkCollection : InjectionResolverCollection<IPerk>
    {
        public const string PerksInjectionResolverName = "Perks";

        [Inject(PerksInjectionResolverName)]
        public InjectionResolverParams Params { get; set; }

        [PostConstruct]
        public void InitList()
        {
            FillList(Params);
        }
    }
}
