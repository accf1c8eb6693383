/*
 * Global milestone counting visits of Merchant levels toward a goal of 10, through the level visit
 * base, which takes the level type first.
 */
using Assets.Scripts.System.Models.Levels;

namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    /// <summary>
    /// Visit the merchant 10 times.
    /// </summary>
    public class Visit10MerchantsAchievement : LevelVisitAchievementBase, IAchievement
    {
        public Visit10MerchantsAchievement()
            : base(LevelType.Merchant, 10, MilestoneType.Global)
        {
        }
    }
}
