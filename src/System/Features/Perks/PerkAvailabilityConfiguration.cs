namespace Assets.Scripts.System.Features.Perks
{
    /// <summary>
    /// When a perk may be offered: from Level (0-100 along the run) on, and, with blocking
    /// dependencies, only once they are met by the active perks.
    /// </summary>
    public class PerkAvailabilityConfiguration
    {
        public int Level { get; set; }

        public MultiplePerkDependencyConfiguration BlockingDependencies { get; set; }
    }
}
