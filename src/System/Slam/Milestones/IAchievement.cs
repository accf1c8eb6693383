namespace Assets.Scripts.System.Slam.Milestones
{
    /// <summary>
    /// A milestone kept for the whole profile and reported to the achievement reporters.
    /// </summary>
    public interface IAchievement : IMilestone
    {
    }
}
