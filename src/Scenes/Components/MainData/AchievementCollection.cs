using Assets.Scripts.System;
using Assets.Scripts.System.Slam.Milestones;

namespace Assets.Scripts.Scenes.Components.MainData
{
    /// <summary>
    /// One instance of every Achievement class, from the params bound under the "Achievements" name.
    /// </summary>
    internal class AchievementCollection : InjectionResolverCollection<IAchievement>
    {
        public const string InjectionName = "Achievements";

        [Inject(InjectionName)]
        public InjectionResolverParams Params { get; set; }

        [PostConstruct]
        public void InitList()
        {
            FillList(Params);
        }
    }
}
