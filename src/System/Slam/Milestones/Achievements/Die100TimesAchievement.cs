/*
 * Death achievement with a goal of 100; this base takes no milestone type.
 */
namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    /// <summary>
    /// Die 100 times.
    /// </summary>
    public class Die100TimesAchievement : DeathAchievementBase, IAchievement
    {
        public Die100TimesAchievement()
            : base(100)
        {
        }
    }
}
