/*
 * Pairs a level number with its number of waves.
 */
namespace Assets.Scripts.System.Level.Model
{
    public class LevelWave
    {
        public int Level { get; set; }
        public int NrOfWaves { get; set; }
    }
}
