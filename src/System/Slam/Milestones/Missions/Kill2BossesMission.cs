/*
 * Reuses the boss-kill-count achievement logic as a run-scoped mission with a target of two, flags
 * it as a mission and reports the Gold tier.
 */
using Assets.Scripts.System.Slam.Milestones.Achievements;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam.Milestones.Missions
{
    /// <summary>
    /// Gold mission: destroy 2 bosses in the run.
    /// </summary>
    public class Kill2BossesMission : BossKillCountAchievementBase, IMission
    {
        public Kill2BossesMission()
            : base(2, MilestoneType.Run)
        {
            IsMission = true;
        }

        public MissionType MissionType
        {
            get { return MissionType.Gold; }
        }
    }
}
