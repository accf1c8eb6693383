namespace Assets.Scripts.System.Slam.Model
{
    /// <summary>
    /// How often each perk, consumable and mission was offered (appearances) and taken, used or
    /// completed (actions).
    /// </summary>
    public class FeatureMetrics
    {
        public FeatureMetrics()
        {
            PerksCounter = new ObjectAppearanceActionEventCounter();
            ConsumableCounter = new ObjectAppearanceActionEventCounter();
            MissionsCounter = new ObjectAppearanceActionEventCounter();
        }

        public ObjectAppearanceActionEventCounter PerksCounter { get; set; }
        public ObjectAppearanceActionEventCounter ConsumableCounter { get; set; }
        public ObjectAppearanceActionEventCounter MissionsCounter { get; set; }
    }
}
