using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Level;

namespace Assets.Scripts.System.Models.Levels
{
    /// <summary>
    /// One level of a run's map: its name, difficulty, type and scenery, whether it is done, and
    /// the chances of special levels around it. Every level that is not Regular is special.
    /// </summary>
    public class LevelDetails
    {
        public string Name { get; set; }
        public int Difficulty { get; set; }
        public LevelType LevelType { get; set; }
        public SceneryType SceneryType { get; set; }
        public bool IsEndless { get; set; }
        public bool IsFinalBoss { get; set; }
        public bool Completed { get; set; }

        /// <summary>
        /// Extra data a level carries, such as the name of the ship a ship-unlock level offers.
        /// </summary>
        public object Metadata { get; set; }

        public LevelProbabilities LevelProbabilities { get; set; }

        public bool IsBoss
        {
            get { return LevelType == LevelType.Boss; }
        }

        public bool IsBossOrFinal
        {
            get { return IsBoss || IsFinalBoss; }
        }

        public bool IsMerchant
        {
            get { return LevelType == LevelType.Merchant; }
        }

        public bool IsShipUnlock
        {
            get { return LevelType == LevelType.ShipUnlock; }
        }

        public bool IsSpecialLevel
        {
            get { return LevelType != LevelType.Regular; }
        }
    }
}
