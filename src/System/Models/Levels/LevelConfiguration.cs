using System.Collections.Generic;
using Assets.Scripts.System.Level.Model;

namespace Assets.Scripts.System.Models.Levels
{
    /// <summary>
    /// What a level is started with: the level, the player's ship, the wave settings and the
    /// components that follow the level's states.
    /// </summary>
    public class LevelConfiguration
    {
        public LevelDetails LevelDetails { get; set; }
        public Spacecraft.Spacecraft PlayerSpacecraft { get; set; }
        public WaveConfiguration WaveConfiguration { get; set; }
        public List<ILevelComponent> Components { get; set; }
    }
}
