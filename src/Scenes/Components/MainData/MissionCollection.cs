using Assets.Scripts.System;
using Assets.Scripts.System.Slam.Milestones;

namespace Assets.Scripts.Scenes.Components.MainData
{
    /// <summary>
    /// One instance of every Mission class, from the params bound under the "Missions" name.
    /// </summary>
    internal class MissionCollection : InjectionResolverCollection<IMission>
    {
        public const string InjectionName = "Missions";

        [Inject(InjectionName)]
        public InjectionResolverParams Params { get; set; }

        [PostConstruct]
        public void InitList()
        {
            FillList(Params);
        }
    }
}
