/*
 * Turns an unlocked milestone into the Steam achievement named by its Id, falling back to the
 * injected message-box reporter when SetAchievement returns false. Progress reports are ignored.
 */
using Assets.Scripts.System.Slam.Milestones;
using Assets.Scripts.System.Slam.Milestones.Reporter;

namespace Assets.Scripts.System.Integration.Steam
{
    public class SteamMilestoneReporter : IMilestoneReporter
    {
        [Inject]
        public MessageBoxMilestoneReporter MessageBoxMilestoneReporter { get; set; }

        public void ReportMilestone(IMilestone l)
        {
            // Without an initialized Steam client nothing is reported, not even through the
            // message box.
            if (!SteamManager.Initialized)
                return;

            if (!Steamworks.SteamUserStats.SetAchievement(l.Id))
                MessageBoxMilestoneReporter.ReportMilestone(l);
        }

        public void ReportProgress(IMilestone milestone)
        {
        }
    }
}
