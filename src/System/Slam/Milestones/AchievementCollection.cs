namespace Assets.Scripts.System.Slam.Milestones
{
    /// <summary>
    /// Achievements built from the params injected under the "Achievements" name.
    /// </summary>
    public class AchievementCollection : InjectionResolverCollection<IAchievement>
    {
        public const string AchievementsInjectionResolverName = "Achievements";

        [Inject(AchievementsInjectionResolverName)]
        public InjectionResolverParams Params { get; set; }

        [PostConstruct]
        public void InitList()
        {
            FillList(Params);
        }
    }
}
