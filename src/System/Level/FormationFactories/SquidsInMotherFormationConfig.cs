using Assets.Scripts.System.Level.Model;

namespace Assets.Scripts.System.Level.FormationFactories
{
    /// <summary>
    /// Rows of Quantity ships that keep coming every SpawnDelay seconds while the mother lives;
    /// they move at Speed and enter SpawnInterval apart.
    /// </summary>
    public class SquidsInMotherFormationConfig : FormationConfiguration
    {
        public int Quantity { get; set; }
        public float SpawnDelay { get; set; }
        public float Speed { get; set; }
    }
}
