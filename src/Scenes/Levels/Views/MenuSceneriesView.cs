/*
 * Menu background that keeps the same randomly chosen unlocked scenery for the whole session and
 * reverses the scroll direction of a random subset of its layers before initializing.
 */
using Assets.Scripts.System.Controllers;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.Scripts.Scenes.Levels.Views
{
    public class MenuSceneriesView : SceneriesView
    {
        /// <summary>
        /// Static, so the scenery chosen on the first menu load is reused on later loads while the
        /// process runs.
        /// </summary>
        private static SceneryType _sessionSceneryType = SceneryType.None;

        [Inject]
        public StellarNetController StellarNetController { get; set; }

        protected override void Start()
        {

            if (_sessionSceneryType == SceneryType.None)
            {
                _sessionSceneryType = StellarNetController.GetRandomUnlockedScenary();
            }

            LoadScenery(_sessionSceneryType);

            RandomlySwapSpeed(AvailableComponents);
            RandomlySwapSpeed(Backgrounds);
            RandomlySwapSpeed(Components);

            // Runs after the speeds are changed, so initialization sees the final directions.
            Initialize();
        }

        private void RandomlySwapSpeed(global::System.Collections.Generic.IEnumerable<GameObject> objs)
        {
            foreach (var obj in objs)
            {
                // Objects for which the random bool is true keep their direction; destroyed or
                // null entries are also skipped.
                if (RandomHelpers.GetRandomBool())
                {
                    continue;
                }

                if (!obj)
                {
                    continue;
                }

                var backgroundView = obj.GetComponent<BackgroundView>();
                if (backgroundView)
                {
                    backgroundView.Speed *= -1;
                }
            }
        }
    }
}
