/*
 * Global achievement that completes once GameMetrics.RunsFullyCompleted reaches the target. The
 * run count is used as progress and mirrored to the Steam stat of the same name.
 */
using System.ComponentModel;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    public class ClearedAllLevelsInRunAchievementBase : AchievementWithProgressBase
    {
        private readonly int _targetRuns;

        protected ClearedAllLevelsInRunAchievementBase(int targetRuns)
            : base(MilestoneType.Global, targetRuns)
        {
            _targetRuns = targetRuns;
        }

        protected override string SteamPropId
        {
            get { return "RunsFullyCompleted"; }
        }

        public override void Register(MetricDatabase database)
        {
            // ConfigureForProgress also calls OnRunCompleted right away, so a target already
            // reached in loaded metrics completes on registration.
            ConfigureForProgress(database.GameMetrics, OnRunCompleted, "RunsFullyCompleted");
        }

        private float OnRunCompleted(PropertyChangedEventArgs args, INotifyPropertyChanged instance)
        {
            var game = instance as GameMetrics;
            if (game.RunsFullyCompleted >= _targetRuns) IsCompleted = true;

            // A nonzero return becomes Progress. With a target of 5 and 3 runs, Progress is 3 and
            // the achievement stays incomplete.
            return game.RunsFullyCompleted;
        }
    }
}
