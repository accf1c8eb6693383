/*
 * Silver mission on the cleared-levels count, with a goal of 5 and the Run milestone type. The
 * constructor sets IsMission, and MissionType is fixed to Silver.
 */
using Assets.Scripts.System.Slam.Milestones.Achievements;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam.Milestones.Missions
{
    /// <summary>
    /// Silver mission: clear 5 levels in the run.
    /// </summary>
    public class Clear5LevelsMission : TotalLevelClearedAchievementBase, IMission
    {
        public Clear5LevelsMission()
            : base(5, MilestoneType.Run)
        {
            IsMission = true;
        }

        public MissionType MissionType
        {
            get { return MissionType.Silver; }
        }
    }
}
