/*
 * Global milestone with a consumable usage goal of 100, counted by ConsumableUsageAchievementBase.
 */
namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    /// <summary>
    /// Use consumables 100 times.
    /// </summary>
    public class Use100ConsumablesAchievement : ConsumableUsageAchievementBase, IAchievement
    {
        public Use100ConsumablesAchievement()
            : base(100, MilestoneType.Global)
        {
        }
    }
}
