using Assets.Scripts.System.Controllers;

namespace Assets.Scripts.Scenes.Components.MainData.Commands
{
    /// <summary>
    /// Loads the game's data into its controllers. The metrics come first, since every other load
    /// reads them, and the spacecraft catalogue before the StellarNet unlocks that are applied to it;
    /// the ships' power is rated as soon as the catalogue is there.
    /// </summary>
    public class GameInitializer
    {
        [Inject]
        public MetricsController MetricsController { get; set; }

        [Inject]
        public SpacecraftController SpacecraftController { get; set; }

        [Inject]
        public MetadataController MetadataController { get; set; }

        [Inject]
        public StellarNetController StellarNetController { get; set; }

        [Inject]
        public LevelController LevelController { get; set; }

        [Inject]
        public CartdridgeController CartdridgeController { get; set; }

        [Inject]
        public MissionController MissionController { get; set; }

        [Inject]
        public AchievementController AchievementController { get; set; }

        [Inject]
        public AudioController AudioController { get; set; }

        [Inject]
        public StatisticsController StatisticsController { get; set; }

        public void Init()
        {
            MetricsController.Load();
            SpacecraftController.Load();
            MetadataController.Load();
            StellarNetController.Load();
            LevelController.Load();
            CartdridgeController.Load();
            MissionController.Load();
            AchievementController.Load();
            AudioController.Load();
            StatisticsController.Load();
        }
    }
}
