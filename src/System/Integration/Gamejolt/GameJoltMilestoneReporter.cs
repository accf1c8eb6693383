/*
 * Implements IMilestoneReporter with two properties marked for injection, an achievement
 * controller and a message-box reporter. Its Sync, ReportMilestone and ReportProgress return
 * without doing any work.
 */
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Slam.Milestones;
using Assets.Scripts.System.Slam.Milestones.Reporter;
using UnityEngine;

namespace Assets.Scripts.System.Integration.Gamejolt {
    public class GameJoltMilestoneReporter : IMilestoneReporter {

        [Inject]
        public AchievementController AchievementController { get; set; }
        
        [Inject]
        public MessageBoxMilestoneReporter MessageBoxMilestoneReporter { get; set; }

        public void Sync() { 
            
        }

        public void ReportMilestone(IMilestone l) {
            try {
            } catch (global::System.Exception) {
            }
        }
        
        public void ReportProgress(IMilestone milestone) {
        }
    }
}
