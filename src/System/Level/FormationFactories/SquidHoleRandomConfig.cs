namespace Assets.Scripts.System.Level.FormationFactories
{
    /// <summary>
    /// Quantity rows of squids with a gap, from random sides, TimeBetweenSpawns seconds apart,
    /// moving at Speed.
    /// </summary>
    public class SquidHoleRandomConfig
    {
        public int Quantity { get; set; }
        public float Speed { get; set; }
        public int TimeBetweenSpawns { get; set; }
    }
}
