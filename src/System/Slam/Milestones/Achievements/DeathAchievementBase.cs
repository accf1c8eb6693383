/*
 * Global achievement on the player's death count. It completes when PlayerMetrics.Deaths reaches
 * the goal, and the count is reported as progress to the Steam stat Deaths.
 */
using System.ComponentModel;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    public class DeathAchievementBase : AchievementWithProgressBase
    {
        private readonly int _hourGoal;
        /// <summary>
        /// Always reads false, and assignments are ignored.
        /// </summary>
        public override bool IsUnlocked
        {
            get { return false; }
            set { }
        }

        protected DeathAchievementBase(int hourGoal)
            : base(MilestoneType.Global, hourGoal)
        {
            _hourGoal = hourGoal;
        }

        protected override string SteamPropId
        {
            get { return "Deaths"; }
        }

        public override void Register(MetricDatabase database)
        {
            ConfigureForProgress(database.PlayerMetrics, OnPlayerDeath, "Deaths");
        }

        private float OnPlayerDeath(PropertyChangedEventArgs args, INotifyPropertyChanged instance)
        {
            var player = instance as PlayerMetrics;
            // With a goal of 100, the hundredth death sets IsCompleted. Returning 0 deaths leaves
            // Progress untouched, because the dispatcher ignores zero.
            if (player.Deaths >= _hourGoal) IsCompleted = true;

            return player.Deaths;
        }
    }
}
