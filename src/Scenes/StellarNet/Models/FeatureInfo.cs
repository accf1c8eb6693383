namespace Assets.Scripts.Scenes.StellarNet.Models
{
    /// <summary>
    /// A row of the StellarNet perk or consumable list: whether it was ever offered, and how
    /// often it was used.
    /// </summary>
    public class FeatureInfo
    {
        public string Name { get; set; }

        public bool Seen { get; set; }

        public int Usages { get; set; }
    }
}
