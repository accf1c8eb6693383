/*
 * Achievement over the perk usage counter in FeatureMetrics, built on the different-entries
 * counter base and mirrored to the Steam stat PerksUsedUnique.
 */
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    public abstract class PerkUnlockAchievementBase : EventCounterDifferentEntriesAchievementBase
    {
        protected PerkUnlockAchievementBase(int hourGoal, MilestoneType type)
            : base(hourGoal, type)
        {
        }

        /// <summary>
        /// This constructor passes -1 as the goal to the base.
        /// </summary>
        protected PerkUnlockAchievementBase(MilestoneType type)
            : base(-1, type)
        {
        }

        protected override string SteamPropId
        {
            get { return "PerksUsedUnique"; }
        }

        public override EventCounter GetEventCounter(MetricDatabase db)
        {
            return db.FeatureMetrics.PerksCounter.Action;
        }
    }
}
