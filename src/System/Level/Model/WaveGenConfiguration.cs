/*
 * Turns a level number, the player craft's relative power and a GameDifficulty into limits for
 * wave generation, using two tables built once in the constructor and not changed afterwards.
 * GetLevelDifficultyInterval finds the first power band that contains the power, shifts the level
 * by that band's amplifiers, then shifts the result by difficulty. GetNrOfWaves looks up a wave
 * count for the level, shifts it by difficulty and keeps at least two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Models;
using UnityEngine;

namespace Assets.Scripts.System.Level.Model
{
    public class WaveGenConfiguration
    {
        /// <summary>
        /// Power bands are scanned in list order. Adjacent bands share their end points, so a power
        /// of exactly 1, 2 or 3 falls in the lower band.
        /// </summary>
        private readonly List<LevelDifficultyScale> _difficultyScales;
        /// <summary>
        /// Wave counts per level, matched by the Level value rather than by list position; levels 0
        /// to 13 are covered.
        /// </summary>
        private readonly List<LevelWave> _levelWaves;

        public WaveGenConfiguration()
        {
            _difficultyScales =
                new List<LevelDifficultyScale>(new[]
                {
                    new LevelDifficultyScale
                    {
                        SpacecraftRelativePowerInterval = new Interval
                        {
                            Start = 0f,
                            End = 1f,
                        },
                        MinAmplifier = -2,
                        MaxAmplifier = 0
                    },
                    new LevelDifficultyScale
                    {
                        SpacecraftRelativePowerInterval = new Interval
                        {
                            Start = 1f,
                            End = 2f,
                        },
                        MinAmplifier = -1,
                        MaxAmplifier = 1
                    },
                    new LevelDifficultyScale
                    {
                        SpacecraftRelativePowerInterval = new Interval
                        {
                            Start = 2f,
                            End = 3f,
                        },
                        MinAmplifier = -1,
                        MaxAmplifier = 2
                    },
                    new LevelDifficultyScale
                    {
                        SpacecraftRelativePowerInterval = new Interval
                        {
                            Start = 3f,
                            End = 4f,
                        },
                        MinAmplifier = 0,
                        MaxAmplifier = 3
                    }
                });
            _levelWaves =
                new List<LevelWave>(new[]
                {
                    new LevelWave { Level = 0, NrOfWaves = 2 },
                    new LevelWave { Level = 1, NrOfWaves = 2 },
                    new LevelWave { Level = 2, NrOfWaves = 3 },
                    new LevelWave { Level = 3, NrOfWaves = 4 },
                    new LevelWave { Level = 4, NrOfWaves = 5 },
                    new LevelWave { Level = 5, NrOfWaves = 5 },
                    new LevelWave { Level = 6, NrOfWaves = 5 },
                    new LevelWave { Level = 7, NrOfWaves = 5 },
                    new LevelWave { Level = 8, NrOfWaves = 5 },
                    new LevelWave { Level = 9, NrOfWaves = 5 },
                    new LevelWave { Level = 10, NrOfWaves = 6 },
                    new LevelWave { Level = 11, NrOfWaves = 6 },
                    new LevelWave { Level = 12, NrOfWaves = 6 },
                    new LevelWave { Level = 13, NrOfWaves = 6 }
                });
        }

        /// <summary>
        /// Example: level 5 at power 2.5 matches the 2 to 3 band (amplifiers -1 and 2), giving 4 to
        /// 7. Easy turns that into 3 to 6 and Hard into 5 to 8. Any other difficulty leaves the
        /// range as computed.
        /// </summary>
        public Interval GetLevelDifficultyInterval(int level, float relativePower, GameDifficulty gameDifficulty)
        {
            Interval interval = null;

            foreach (var s in _difficultyScales)
            {
                // Both ends are inclusive. A power below 0, above 4 or NaN matches no band.
                if (relativePower < s.SpacecraftRelativePowerInterval.Start ||
                    relativePower > s.SpacecraftRelativePowerInterval.End)
                {
                    continue;
                }

                // Only level 1 may start below 2: at power 0.5 it gets -1 to 1. Every other level
                // has Start raised to at least 2, so level 3 at power 0.5 gives max(1, 2) = 2 to
                // 3.
                if (level == 1)
                {
                    interval = new Interval
                    {
                        Start = level + s.MinAmplifier,
                        End = level + s.MaxAmplifier
                    };
                }
                else
                {
                    interval = new Interval
                    {
                        Start = Mathf.Max(level + s.MinAmplifier, 2),
                        End = level + s.MaxAmplifier
                    };
                }

                // The first band that matches wins, even when the next band also contains the
                // power.
                break;
            }

            if (interval == null)
            {
                // Fallback range used when no band matched the power.
                interval = new Interval(0, 2);
            }

            //adjust level by difficulty
            switch (gameDifficulty)
            {
                case GameDifficulty.Easy:
                    interval.Start--;
                    interval.End--;
                    // Only End is clamped at 0, and Start can go negative. For example, level 1 at
                    // power 0.5 on Easy yields -2 to 0.
                    interval.End = Math.Max(interval.End, 0);
                    break;
                case GameDifficulty.Hard:
                    // Hard shifts both ends up by one, with no upper limit.
                    interval.Start++;
                    interval.End++;
                    break;
            }

            return interval;
        }

        public int GetNrOfWaves(int level, GameDifficulty difficulty)
        {
            // Levels missing from the table, such as 14 and above or negative levels, keep the
            // default of 2 set below.
            var levelWaveSettings = _levelWaves.FirstOrDefault(l => l.Level == level);

            var nrOfWaves = 2;
            if (levelWaveSettings != null)
            {
                nrOfWaves = levelWaveSettings.NrOfWaves;
            }

            switch (difficulty)
            {
                case GameDifficulty.Easy:
                    nrOfWaves--;
                    break;
                case GameDifficulty.Hard:
                    nrOfWaves++;
                    break;
            }
            // The floor of two applies after the difficulty shift. Level 0 on Easy gives 2 - 1 =
            // 1, which is raised to 2, while level 3 on Hard gives 4 + 1 = 5.
            if (nrOfWaves < 2)
            {
                nrOfWaves = 2;
            }

            return nrOfWaves;
        }
    }
}
