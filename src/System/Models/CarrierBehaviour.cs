using Assets.Scripts.System.Level;
using Assets.Scripts.System.Level.FormationFactories;
using Newtonsoft.Json;

namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// What a carrier releases (Count ships of the given types), when and how; the formation that
    /// balances the released ships is set at run time.
    /// </summary>
    public class CarrierBehaviour
    {
        public int Count { get; set; }
        public string[] SpacecraftTypes { get; set; }
        public float? SpawningInterval { get; set; }
        public float? SpawnIntervalBetweenSpacecrafts { get; set; }
        public float? AnimationDuration { get; set; }
        public float? RotationOfSpawn { get; set; }
        public Vector2Wrapper DirectionOfSpawn { get; set; }
        public bool AlsoOnExplode { get; set; }

        [JsonIgnore]
        public FormationFactoryHelpersBase Formation { get; set; }

        [JsonIgnore]
        public LevelGenerationOptions GenOptions { get; set; }

        [JsonIgnore]
        public FormationAutoConfigOptions FormationAutoConfigOptions { get; set; }
    }
}
