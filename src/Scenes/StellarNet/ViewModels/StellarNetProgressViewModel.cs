using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Scenes.StellarNet.ViewModels
{
    /// <summary>
    /// How much of the game is done, in percent: bosses beaten, missions completed, ships
    /// unlocked, perks and consumables seen, and their mean. Worked out from the other StellarNet
    /// view models, so those are filled first.
    /// </summary>
    public class StellarNetProgressViewModel
    {
        [Inject]
        public StellarNetBossViewModel BossViewModel { get; set; }

        [Inject]
        public StellarNetMissionViewModel MissionViewModel { get; set; }

        [Inject]
        public StellarNetSpacecraftsViewModel SpacecraftsViewModel { get; set; }

        [Inject]
        public StellarNetFeatureViewModel FeatureViewModel { get; set; }

        public float Bosses { get; private set; }

        public float Missions { get; private set; }

        public float Spacecrafts { get; private set; }

        public float Perks { get; private set; }

        public float Consumables { get; private set; }

        public float Overall { get; private set; }

        public void CalculateProgress()
        {
            Bosses = Percent(BossViewModel.BossData, b => b.IsDefeated);
            Missions = Percent(MissionViewModel.Missions, m => m.Completed > 0);
            Spacecrafts = Percent(SpacecraftsViewModel.Spacecrafts, s => s.IsUnlocked);
            Perks = Percent(FeatureViewModel.Perks, f => f.Seen);
            Consumables = Percent(FeatureViewModel.Consumables, f => f.Seen);
            Overall = (Bosses + Missions + Spacecrafts + Perks + Consumables) / 5f;
        }

        private static float Percent<T>(ICollection<T> items, global::System.Func<T, bool> done)
        {
            if (items == null || items.Count == 0) return 0f;
            return items.Count(done) * 100f / items.Count;
        }
    }
}
