/*
 * Carries the per-level settings passed to formation factories. Level and SceneryType are read
 * through from LevelDetails on each access; the other properties are plain settable values.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Models.Levels;

namespace Assets.Scripts.System.Level
{
    public class LevelGenerationOptions
    {
        /// <summary>
        /// Only levelDetails is stored; min and max do not affect the object.
        /// </summary>
        public LevelGenerationOptions(LevelDetails levelDetails, int min = 0, int max = 0)
        {
            LevelDetails = levelDetails;
        }

        public Spacecraft PlayerSpacecraft { get; set; }
        /// <summary>
        /// Difficulty is read from LevelDetails on each access, so a null LevelDetails makes
        /// reading Level or SceneryType throw.
        /// </summary>
        public int Level { get { return LevelDetails.Difficulty; } }
        public SceneryType SceneryType { get { return LevelDetails.SceneryType; } }
        public Interval FormationLevelInterval { get; set; }
        public GameDifficulty Difficulty { get; set; }
        public LevelDetails LevelDetails { get; private set; }
        public bool IsLostFormation { get; set; }
    }
}
