/*
 * Ties an achievement's progress to one event counter in the metrics. Register hands the counter
 * and a change handler to the inherited progress setup. Each change then recounts and may mark the
 * achievement completed.
 */
using System.ComponentModel;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    /// <summary>
    /// Counts every event of a counter in the metrics; completed when the total reaches the goal.
    /// </summary>
    public abstract class EventCounterAchievementBase : AchievementWithProgressBase
    {
        protected EventCounterAchievementBase(int goal, MilestoneType type)
            : base(type, goal)
        {
        }

        public abstract EventCounter GetEventCounter(MetricDatabase db);

        public override void Register(MetricDatabase database)
        {
            ConfigureForProgress(GetEventCounter(database), OnCounterChanged);
        }

        /// <summary>
        /// Subclasses may override Count to measure something other than Total.
        /// </summary>
        protected virtual float Count(EventCounter counter)
        {
            return counter.Total;
        }

        private float OnCounterChanged(PropertyChangedEventArgs args, INotifyPropertyChanged instance)
        {
            var count = Count((EventCounter) instance);
            // A negative Goal never completes. With Goal 100, a Total of 100 completes, and
            // IsCompleted is never cleared here.
            if (Goal >= 0 && count >= Goal) IsCompleted = true;

            return count;
        }
    }
}
