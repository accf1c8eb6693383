namespace Assets.Scripts.Scenes.StellarNet.Models
{
    /// <summary>
    /// A row of the StellarNet spacecraft list: a ship, whether it is unlocked, and how much it
    /// was flown.
    /// </summary>
    public class SpacecraftInfo
    {
        public string Name { get; set; }

        public string DisplayName { get; set; }

        public bool IsUnlocked { get; set; }

        public int Runs { get; set; }

        public int BossKills { get; set; }
    }
}
