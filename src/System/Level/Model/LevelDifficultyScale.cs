/*
 * Holds a spacecraft relative-power interval with minimum and maximum amplifiers for scaling level
 * difficulty.
 */
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.Model
{
    public class LevelDifficultyScale
    {
        public Interval SpacecraftRelativePowerInterval { get; set; }
        public int MinAmplifier { get; set; }
        public int MaxAmplifier { get; set; }
    }
}
