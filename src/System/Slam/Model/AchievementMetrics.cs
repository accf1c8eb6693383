using Assets.Scripts.IOToolkit.ComponentModel;

namespace Assets.Scripts.System.Slam.Model
{
    /// <summary>
    /// The ids of the achievements completed.
    /// </summary>
    public class AchievementMetrics
    {
        public AchievementMetrics()
        {
            CompletedAchievements = new ObservableList<string>();
        }

        public ObservableList<string> CompletedAchievements { get; set; }
    }
}
