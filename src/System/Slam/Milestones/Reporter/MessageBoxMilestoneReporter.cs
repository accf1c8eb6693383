using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.System.Services;

namespace Assets.Scripts.System.Slam.Milestones.Reporter
{
    /// <summary>
    /// Shows a completed milestone in a message box: its name under the "AchievementUnlocked"
    /// title.
    /// </summary>
    public class MessageBoxMilestoneReporter : IMilestoneReporter
    {
        private const float MessageSeconds = 5f;

        [Inject]
        public IMessageBoxService MessageBoxService { get; set; }

        public void ReportProgress(IMilestone milestone)
        {
        }

        public void ReportMilestone(IMilestone milestone)
        {
            MessageBoxService.Show(ResourceManager.GetString("AchievementUnlocked"),
                ResourceManager.GetString(milestone.Id), MessageSeconds);
        }
    }
}
