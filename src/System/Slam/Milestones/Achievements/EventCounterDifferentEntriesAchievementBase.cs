namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    /// <summary>
    /// Counts the different names in a counter, however often each occurred. A negative goal is
    /// never reached.
    /// </summary>
    public abstract class EventCounterDifferentEntriesAchievementBase : EventCounterAchievementBase
    {
        protected EventCounterDifferentEntriesAchievementBase(int goal, MilestoneType type)
            : base(goal, type)
        {
        }

        protected override float Count(EventCounter counter)
        {
            return counter.Count;
        }
    }
}
