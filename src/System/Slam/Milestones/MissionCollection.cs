namespace Assets.Scripts.System.Slam.Milestones
{
    /// <summary>
    /// Missions built from the params injected under the "Missions" name.
    /// </summary>
    public class MissionCollection : InjectionResolverCollection<IMission>
    {
        public const string MissionsInjectionResolverName = "Missions";

        [Inject(MissionsInjectionResolverName)]
        public InjectionResolverParams Params { get; set; }

        [PostConstruct]
        public void InitList()
        {
            FillList(Params);
        }
    }
}
