/*
 * Global achievement whose goal of 100 cleared levels is counted by
 * TotalLevelClearedAchievementBase.
 */
namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    /// <summary>
    /// Clear 100 levels.
    /// </summary>
    public class Clear100LevelsAchievement : TotalLevelClearedAchievementBase, IAchievement
    {
        public Clear100LevelsAchievement()
            : base(100, MilestoneType.Global)
        {
        }
    }
}
