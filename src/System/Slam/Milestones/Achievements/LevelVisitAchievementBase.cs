/*
 * Per-level-type visit achievement over LevelMetrics.Levels. The Steam stat name is built from the
 * key: the enum member's name followed by Visits.
 */
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    public abstract class LevelVisitAchievementBase : ObservableDictionaryKeyAchievementBase<LevelType>
    {
        protected LevelVisitAchievementBase(LevelType key, int hourGoal, MilestoneType type)
            : base(key, hourGoal, type)
        {
        }

        protected override string SteamPropId
        {
            // The enum key is formatted by its member name, so each level type maps to its own
            // Steam stat.
            get { return Key + "Visits"; }
        }

        public override ObservableDictionary<LevelType, int> GetDictionary(MetricDatabase database)
        {
            return database.LevelMetrics.Levels;
        }
    }
}
