/*
 * Counts visited and completed levels per level type. The constructor creates both dictionaries
 * empty, so they are non-null until a setter replaces them.
 */
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.System.Models.Levels;

namespace Assets.Scripts.System.Slam.Model
{
    /// <summary>
    /// Levels visited and levels completed, counted by level type.
    /// </summary>
    public class LevelMetrics
    {
        public LevelMetrics()
        {
            Levels = new ObservableDictionary<LevelType, int>();
            CompletedLevels = new ObservableDictionary<LevelType, int>();
        }

        public ObservableDictionary<LevelType, int> Levels { get; set; }
        public ObservableDictionary<LevelType, int> CompletedLevels { get; set; }
    }
}
