namespace Assets.Scripts.Scenes.StellarNet.Models
{
    /// <summary>
    /// A row of the StellarNet boss list: a boss and how often the player beat it.
    /// </summary>
    public class BossInfo
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public int Wins { get; set; }

        public bool IsDefeated
        {
            get { return Wins > 0; }
        }
    }
}
