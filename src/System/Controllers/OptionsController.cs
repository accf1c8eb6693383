using Assets.Scripts.System.Models;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Controllers
{
	/// <summary>
	/// Changes player options and resets progress through the global metrics database held by
	/// MetricsController. Toggles and cycles change the shared options object in place and do not
	/// save. Both resets finish with Reinit, which saves, and that save also ends the session,
	/// before the game initializer runs again.
	/// </summary>
	public class OptionsController
	{
        /// <summary>
        /// Glass-cannon multipliers in the order they are cycled through.
        /// </summary>
        private readonly int[] _glassCannonLevels = { 1, 2, 3, 5, 10 };

        #region Properties

        [Inject]
        public MetricsController MetricsController { get; set; }

        [Inject]
        public StellarNetController StellarNetController { get; set; }

        [Inject]
        public Scenes.Components.MainData.Commands.GameInitializer GameInitializer { get; set; }

        #endregion

        public OptionsController()
        {
        }

        public void PartialReset()
        {
            MetricsController.Metrics.PartialReset();
            Reinit();
        }

        public void FullReset()
        {
            var optionsData = MetricsController.Metrics.OptionsData;

            // Only the options object carries over; every other global statistic starts fresh.
            MetricsController.Metrics = new MetricDatabase();
            MetricsController.Metrics.OptionsData = optionsData;

            Reinit();
        }

        public void Reinit()
        {
            // Save() ends the session before saving, so the reinitialised game starts a new one.
            MetricsController.Save();
            GameInitializer.Init();
        }

        public void ToogleGoldUi()
        {
            var opts = MetricsController.Metrics.OptionsData;
            opts.IsGoldUiEnabled = !opts.IsGoldUiEnabled;
        }

        public void ToogleLostMode()
        {
            var opts = MetricsController.Metrics.OptionsData;
            opts.LostFormations = !opts.LostFormations;
        }

        public void NextDifficulty()
        {
            var opts = MetricsController.Metrics.OptionsData;
            var currentEnum = (int)opts.Difficulty;
            // Cycles through the first three difficulty values: 0 becomes 1, then 2, and 2 wraps
            // back to 0.
            var nextEnum = (currentEnum + 1) % 3;

            opts.Difficulty = (GameDifficulty)nextEnum;
        }

        public void NextGlassCannonMode()
        {
            var opts = MetricsController.Metrics.OptionsData;
            var currentEnum = -1;
            for(var i = 0; i < _glassCannonLevels.Length; i++)
            {
                if(_glassCannonLevels[i] == opts.GlassCannonMultiplier)
                {
                    currentEnum = i;
                }
            }

            // An unlisted multiplier, for example 4, resets to 1 instead of advancing.
            if(currentEnum == -1)
            {
                opts.GlassCannonMultiplier = 1;
            }
            else
            {
                // For example, 5 sits at index 3 and advances to 10, while 10 at index 4 wraps
                // back to 1.
                var nextLevelIndex = (currentEnum + 1) % _glassCannonLevels.Length;
                opts.GlassCannonMultiplier = _glassCannonLevels[nextLevelIndex];
            }
        }
	}
}
