namespace Assets.Scripts.System.Slam.Model
{
    /// <summary>
    /// How often each perk and each consumable was offered (appearances) and taken or used
    /// (actions).
    /// </summary>
    public class FeatureMetrics
    {
        public FeatureMetrics()
        {
            PerksCounter = new ObjectAppearanceActionEventCounter();
            ConsumableCounter = new ObjectAppearanceActionEventCounter();
        }

        public ObjectAppearanceActionEventCounter PerksCounter { get; set; }
        public ObjectAppearanceActionEventCounter ConsumableCounter { get; set; }
    }
}
