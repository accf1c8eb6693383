/*
 * Formation settings for horizontal laser turrets, adding a quantity, time between spawns and
 * speed.
 */
namespace Assets.Scripts.System.Level.Model
{
    public class HorizontalLaserTurretsConfiguration : FormationConfiguration
    {
        public int Quantity { get; set; }
        public float TimeBetweenSpawns { get; set; }
        public float Speed { get; set; }
    }
}
