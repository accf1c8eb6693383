using Assets.Scripts.System;
using Assets.Scripts.System.Features.Perks;

namespace Assets.Scripts.Scenes.Components.MainData
{
    /// <summary>
    /// One instance of every Perk class, from the params bound under the "Perks" name.
    /// </summary>
    internal class PerkCollection : InjectionResolverCollection<IPerk>
    {
        public const string InjectionName = "Perks";

        [Inject(InjectionName)]
        public InjectionResolverParams Params { get; set; }

        [PostConstruct]
        public void InitList()
        {
            FillList(Params);
        }
    }
}
