/*
 * Global achievement with a playing time goal of ten hours; this base takes the type first, then
 * the time.
 */
using System;

namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    /// <summary>
    /// Play for 10 hours.
    /// </summary>
    public class Play10HoursAchievement : PlayTimeGameAchievementBase, IAchievement
    {
        public Play10HoursAchievement()
            : base(MilestoneType.Global, TimeSpan.FromHours(10))
        {
        }
    }
}
