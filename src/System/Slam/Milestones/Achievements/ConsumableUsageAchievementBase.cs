using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    public abstract class ConsumableUsageAchievementBase : EventCounterAchievementBase
    {
        protected ConsumableUsageAchievementBase(int hourGoal, MilestoneType type)
            : base(hourGoal, type)
        {
        }

        protected override string SteamPropId
        {
            get { return "ConsumableTotalUsages"; }
        }

        public override EventCounter GetEventCounter(MetricDatabase db)
        {
            return db.FeatureMetrics.ConsumableCounter.Action;
        }
    }
}
