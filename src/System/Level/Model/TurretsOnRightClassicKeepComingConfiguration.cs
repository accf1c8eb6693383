/*
 * Formation settings adding a spawn delay and a turret health multiplier.
 */
namespace Assets.Scripts.System.Level.Model
{
    public class TurretsOnRightClassicKeepComingConfiguration : FormationConfiguration
    {
        public float SpawnDelay { get; set; }
        public float TurretHealthMultiplier { get; set; }
    }
}
