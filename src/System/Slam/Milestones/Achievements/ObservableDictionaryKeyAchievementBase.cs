/*
 * Tracks progress as the count stored under one fixed key of a metrics dictionary. Register
 * subscribes the handler through the inherited progress setup, and each change reads that key and
 * may complete the achievement.
 */
using System.ComponentModel;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    /// <summary>
    /// Follows the count kept under one key of a dictionary in the metrics.
    /// </summary>
    public abstract class ObservableDictionaryKeyAchievementBase<T> : AchievementWithProgressBase
    {
        protected ObservableDictionaryKeyAchievementBase(T key, int goal, MilestoneType type)
            : base(type, goal)
        {
            Key = key;
        }

        public T Key { get; private set; }

        public abstract ObservableDictionary<T, int> GetDictionary(MetricDatabase database);

        public override void Register(MetricDatabase database)
        {
            ConfigureForProgress(GetDictionary(database), OnDictionaryChanged);
        }

        private float OnDictionaryChanged(PropertyChangedEventArgs args, INotifyPropertyChanged instance)
        {
            // TryGetValue leaves count at 0 when the key is absent, so a missing key reports zero
            // progress. At or over the goal, IsCompleted is set, and nothing here clears it again.
            int count;
            ((ObservableDictionary<T, int>) instance).TryGetValue(Key, out count);
            if (count >= Goal) IsCompleted = true;

            return count;
        }
    }
}
