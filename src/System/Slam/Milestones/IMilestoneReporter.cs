namespace Assets.Scripts.System.Slam.Milestones
{
    /// <summary>
    /// Tells the player, or a platform, of milestone progress and completion.
    /// </summary>
    public interface IMilestoneReporter
    {
        void ReportProgress(IMilestone milestone);

        void ReportMilestone(IMilestone milestone);
    }
}
