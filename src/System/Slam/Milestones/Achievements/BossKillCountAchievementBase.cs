/*
 * Achievement driven by the boss-kill event counter in PlayerMetrics. Its progress is mirrored to
 * the Steam stat BossKills, and the goal and type go straight to EventCounterAchievementBase.
 */
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    public abstract class BossKillCountAchievementBase : EventCounterAchievementBase
    {
        protected BossKillCountAchievementBase(int hourGoal, MilestoneType type)
            : base(hourGoal, type)
        {
        }

        protected override string SteamPropId
        {
            get { return "BossKills"; }
        }

        public override EventCounter GetEventCounter(MetricDatabase db)
        {
            return db.PlayerMetrics.BossKillTable;
        }
    }
}
