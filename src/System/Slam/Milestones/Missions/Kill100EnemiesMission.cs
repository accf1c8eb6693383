/*
 * Bronze mission on the spacecraft kill count, with a goal of 100 and the Run milestone type. The
 * constructor sets IsMission, and MissionType is fixed to Bronze.
 */
using Assets.Scripts.System.Slam.Milestones.Achievements;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam.Milestones.Missions
{
    /// <summary>
    /// Bronze mission: destroy 100 enemies in the run.
    /// </summary>
    public class Kill100EnemiesMission : SpacecraftKillCountAchievementBase, IMission
    {
        public Kill100EnemiesMission()
            : base(100, MilestoneType.Run)
        {
            IsMission = true;
        }

        public MissionType MissionType
        {
            get { return MissionType.Bronze; }
        }
    }
}
