using Assets.Scripts.System.Slam;

namespace Assets.Scripts.Scenes.Components.Statistics.Models
{
    /// <summary>
    /// What the game over panel shows: the kills of the run in total and by enemy.
    /// </summary>
    public class GameOverStatistics
    {
        public int TotalKills { get; set; }

        public EventCounter KillCountTable { get; set; }
    }
}
