/*
 * Achievement over the LevelMetrics.CompletedLevels dictionary, handed to the dictionary-total
 * base. Its progress is mirrored to the Steam stat LevelsCleared.
 */
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    public abstract class TotalLevelClearedAchievementBase : ObservableDictionaryTotalAchievementBase<LevelType>
    {
        protected TotalLevelClearedAchievementBase(int hourGoal, MilestoneType type)
            : base(hourGoal, type)
        {
        }
        protected override string SteamPropId
        {
            get { return "LevelsCleared"; }
        }

        public override ObservableDictionary<LevelType, int> GetDictionary(MetricDatabase database)
        {
            return database.LevelMetrics.CompletedLevels;
        }
    }
}
