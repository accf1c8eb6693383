namespace Assets.Scripts.System.Slam.Milestones.Achievements
{
    /// <summary>
    /// A milestone with a goal that its progress counts towards.
    /// </summary>
    public abstract class AchievementWithProgressBase : MilestoneBase
    {
        protected AchievementWithProgressBase(MilestoneType type, float goal)
            : base(type)
        {
            Goal = goal;
        }
    }
}
