using System;
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Models.Levels;

namespace Assets.Scripts.System.Level.Model
{
    public class WaveConfiguration
    {
        /// <summary>
        /// Formations in play order for this wave set.
        /// </summary>
        public List<IFormationSpawner> Waves { get; set; }
        /// <summary>
        /// Unsigned, so it can never be negative.
        /// </summary>
        public uint MinimumShipsOnScreen { get; set; }
        public TimeSpan MaximumTimeBetweenWaves { get; set; }

        /// <summary>
        /// Properties that the level decided.
        /// Use this as the sole information regarding the generated level.
        /// If null, does not matter (is gonna be null eg. in status scenes)
        /// </summary>
        public LevelGenerationOptions LevelGenerationOptions { get; set; }

        /// <summary>
        /// Kept next to LevelGenerationOptions, which also carries a LevelDetails; the two are set
        /// independently.
        /// </summary>
        public LevelDetails LevelDetails { get; set; }
    }
}
