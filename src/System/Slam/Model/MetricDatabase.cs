namespace Assets.Scripts.System.Slam.Model
{
    /// <summary>
    /// Everything recorded for one scope (the whole profile, a run or a level), and, for the
    /// profile, the options. This is what the profile storage saves.
    /// </summary>
    public class MetricDatabase
    {
        public MetricDatabase()
        {
            PlayerMetrics = new PlayerMetrics();
            FeatureMetrics = new FeatureMetrics();
            OptionsData = new OptionsData();
            AchievementMetrics = new AchievementMetrics();
            GameMetrics = new GameMetrics();
            FormationMetrics = new FormationMetrics();
            LevelMetrics = new LevelMetrics();
            SpacecraftMetrics = new SpacecraftMetrics();
        }

        public PlayerMetrics PlayerMetrics { get; set; }
        public FeatureMetrics FeatureMetrics { get; set; }
        public OptionsData OptionsData { get; set; }
        public AchievementMetrics AchievementMetrics { get; set; }
        public GameMetrics GameMetrics { get; set; }
        public FormationMetrics FormationMetrics { get; set; }
        public LevelMetrics LevelMetrics { get; set; }
        public SpacecraftMetrics SpacecraftMetrics { get; set; }

        /// <summary>
        /// Clears the recorded statistics but keeps the options, the completed achievements and
        /// the unlocked ships.
        /// </summary>
        public void PartialReset()
        {
            var unlockedSpacecrafts = PlayerMetrics.UnlockedSpacecrafts;

            PlayerMetrics = new PlayerMetrics();
            PlayerMetrics.UnlockedSpacecrafts = unlockedSpacecrafts;
            FeatureMetrics = new FeatureMetrics();
            GameMetrics = new GameMetrics();
            FormationMetrics = new FormationMetrics();
            LevelMetrics = new LevelMetrics();
            SpacecraftMetrics = new SpacecraftMetrics();
        }
    }
}
