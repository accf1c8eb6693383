/*
 * Global milestone with a boss kill goal of 10; the counting lives in
 * BossKillCountAchievementBase.
 */
namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    /// <summary>
    /// Destroy 10 bosses.
    /// </summary>
    public class Kill10BossesAchievement : BossKillCountAchievementBase, IAchievement
    {
        public Kill10BossesAchievement()
            : base(10, MilestoneType.Global)
        {
        }
    }
}
