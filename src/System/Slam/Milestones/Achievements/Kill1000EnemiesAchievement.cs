/*
 * Global achievement with a kill-count goal of 1000, counted by
 * SpacecraftKillCountAchievementBase.
 */
namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    /// <summary>
    /// Destroy 1000 enemies.
    /// </summary>
    public class Kill1000EnemiesAchievement : SpacecraftKillCountAchievementBase, IAchievement
    {
        public Kill1000EnemiesAchievement()
            : base(1000, MilestoneType.Global)
        {
        }
    }
}
