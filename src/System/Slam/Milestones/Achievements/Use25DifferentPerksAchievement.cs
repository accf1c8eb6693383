/*
 * Global milestone passing 25 as the goal to PerkUnlockAchievementBase, whose counting rule
 * applies.
 */
namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    /// <summary>
    /// Use 25 different perks.
    /// </summary>
    public class Use25DifferentPerksAchievement : PerkUnlockAchievementBase, IAchievement
    {
        public Use25DifferentPerksAchievement()
            : base(25, MilestoneType.Global)
        {
        }
    }
}
