using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories
{
    /// <summary>
    /// Kamikazes come in groups: group i holds KamikazesInGroup[i] ships from SpawningArea[i] (the
    /// areas repeat when there are fewer areas than groups), KamikazeSpawnDelay[i] apart.
    /// GroupSpawnDelay[i] is the wait before group i + 1.
    /// </summary>
    public class RepeatingKamikazesConfig : FormationConfiguration
    {
        public float InitialDelay { get; set; }
        public float[] GroupSpawnDelay { get; set; }
        public float[] KamikazeSpawnDelay { get; set; }
        public int[] KamikazesInGroup { get; set; }
        public SpawningAreas[] SpawningArea { get; set; }
        public float KamikazeSpeed { get; set; }
    }
}
