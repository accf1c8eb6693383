namespace Assets.Scripts.System.Slam.Milestones
{
    /// <summary>
    /// The metrics a milestone watches: the profile's (Global), the current run's or the current
    /// level's.
    /// </summary>
    public enum MilestoneType
    {
        None,
        Global,
        Run,
        Level
    }
}
