/*
 * Achievement driven by the kill event counter in PlayerMetrics. Its progress is mirrored to the
 * Steam stat Kills, and the goal and type go straight to EventCounterAchievementBase.
 */
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    public abstract class SpacecraftKillCountAchievementBase : EventCounterAchievementBase
    {
        protected SpacecraftKillCountAchievementBase(int hourGoal, MilestoneType type)
            : base(hourGoal, type)
        {
        }

        protected override string SteamPropId
        {
            get { return "Kills"; }
        }

        public override EventCounter GetEventCounter(MetricDatabase db)
        {
            return db.PlayerMetrics.KillTable;
        }
    }
}
