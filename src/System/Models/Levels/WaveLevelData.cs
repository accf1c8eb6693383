/*
 * Level state data for a wave: the wave and its number.
 */
using Assets.Scripts.System.Models.Waves;

namespace Assets.Scripts.System.Models.Levels
{
    public class WaveLevelData : ILevelStateData
    {
        public Wave Wave { get; set; }
        public int WaveNumber { get; set; }
    }
}
