namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    /// <summary>
    /// Clear every level of a run.
    /// </summary>
    public class CompleteARunAchievement : ClearedAllLevelsInRunAchievementBase, IAchievement
    {
        public CompleteARunAchievement()
            : base(1)
        {
        }
    }
}
