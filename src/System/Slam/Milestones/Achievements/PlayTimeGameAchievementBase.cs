/*
 * Play-time achievement whose goal is the target duration in hours. Each GameMetrics change sets
 * Progress to the hours played and completes the achievement once TimeInGame reaches the target.
 */
using System;
using System.ComponentModel;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    public abstract class PlayTimeGameAchievementBase : AchievementWithProgressBase
    {
        private readonly TimeSpan _target;

        protected PlayTimeGameAchievementBase(MilestoneType type, TimeSpan target)
            : base(type, (float)target.TotalHours)
        {
            _target = target;
        }

        protected override string SteamPropId
        {
            get { return "PlayTime"; }
        }

        public override void Register(MetricDatabase database)
        {
            // Configure binds with no property name, so any GameMetrics change triggers
            // OnTimeChanged, and there is no initial call at registration.
            Configure(database.GameMetrics, OnTimeChanged);
        }

        private void OnTimeChanged(PropertyChangedEventArgs args, INotifyPropertyChanged instance)
        {
            var game = instance as GameMetrics;
            // Progress is written directly because Configure's wrapper returns 0: 90 minutes
            // played gives 1.5. PlayTime is listed in FloatStats, so Steam receives the fraction.
            Progress = (float)game.TimeInGame.TotalHours;
            if (game.TimeInGame >= _target) IsCompleted = true;
        }
    }
}
