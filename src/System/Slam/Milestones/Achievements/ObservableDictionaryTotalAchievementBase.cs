/*
 * Tracks progress as the sum of every value in a metrics dictionary, recomputed from all entries
 * each time the dictionary reports a change.
 */
using System.ComponentModel;
using System.Linq;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    /// <summary>
    /// Follows the sum of all counts of a dictionary in the metrics.
    /// </summary>
    public abstract class ObservableDictionaryTotalAchievementBase<T> : AchievementWithProgressBase
    {
        protected ObservableDictionaryTotalAchievementBase(int goal, MilestoneType type)
            : base(type, goal)
        {
        }

        public abstract ObservableDictionary<T, int> GetDictionary(MetricDatabase database);

        public override void Register(MetricDatabase database)
        {
            ConfigureForProgress(GetDictionary(database), OnDictionaryChanged);
        }

        private float OnDictionaryChanged(PropertyChangedEventArgs args, INotifyPropertyChanged instance)
        {
            // An empty dictionary sums to 0. Values 3, 4 and 5 give 12, which completes any goal
            // of 12 or less, and completion is only set here, never cleared.
            var total = ((ObservableDictionary<T, int>) instance).Values.Sum();
            if (total >= Goal) IsCompleted = true;

            return total;
        }
    }
}
