using System.Collections.Generic;

namespace Assets.Scripts.System.Slam.Milestones
{
    /// <summary>
    /// Stands in the achievement collection for the achievements it generates.
    /// </summary>
    public interface IAchievementGenerator
    {
        IEnumerable<IAchievement> GeneratedAchievements { get; }
    }
}
