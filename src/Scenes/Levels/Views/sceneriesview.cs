/*
 * Builds and maintains a level's scrolling scenery. Start loads the Scenery for the next level's
 * type into lists of background and component prefabs. It then instantiates every background
 * twice, side by side, and spawns a random number of components. Background copies are paired in
 * the mapper so that TranslateToEnd can move one beyond its partner. Spawned prefabs leave
 * AvailableComponents, and ComponentExited adds to the pool again and may spawn more components
 * just off screen. LoadScenery has to run before Initialize, because both initializers read
 * _scenery and the lists.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

using Assets.Scripts.Unity.Helpers;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.Scenes.Levels.Models.Sceneries;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Storage;
using Assets.Scripts.System.Models;
using Assets.Scripts.IOToolkit.Views;

namespace Assets.Scripts.Scenes.Levels.Views
{
    public class SceneriesView : ViewBase
    {
        [Header("Background parameters")]
        public Interval IntervalForNewSpwanInPercentage = new Interval { Start = 125, End = 225 };

        [Header("For Debugging Only")]
        public SceneryType OverrideScenarioTo = SceneryType.None;

        private Scenery _scenery;
        /// <summary>
        /// Raised by every spawn and lowered by ComponentExited. It controls whether more
        /// components are spawned.
        /// </summary>
        private int _numberOfComponentsOnScreen;
        /// <summary>
        /// Maps each background instance to its partner, in both directions.
        /// </summary>
        private readonly BackgroundMapper _backgroundMapper = new BackgroundMapper();

        protected List<GameObject> Backgrounds = new List<GameObject>();
        protected List<GameObject> Components = new List<GameObject>();
        /// <summary>
        /// Pool of prefabs that can be spawned. Spawning removes the chosen prefab, and
        /// ComponentExited adds the given object back.
        /// </summary>
        protected List<GameObject> AvailableComponents = new List<GameObject>();

        protected override void Start()
        {
            base.Start();
            LoadScenery(LevelController.NextLevelConfiguration.LevelDetails.SceneryType);
            Initialize();
        }

        protected void Initialize()
        {
            InitializeBackgrounds();
            InitializeComponents();
        }

        protected void LoadScenery(SceneryType sceneryType)
        {
            switch (sceneryType)
            {
                case SceneryType.DeepSpace:
                    _scenery = new DeepSpaceScenery();
                    break;
                case SceneryType.Spacestation:
                    _scenery = new SpacestationScenery();
                    break;
                case SceneryType.DestroyedSpacestation:
                    _scenery = new DestroyedSpacestationScenery();
                    break;
                case SceneryType.HiveBoss:
                    _scenery = new HiveBossScenery();
                    break;
                case SceneryType.Hive:
                    _scenery = new HiveScenery();
                    break;
                case SceneryType.Jupiter:
                    _scenery = new JupiterScenery();
                    break;
                case SceneryType.AsteroidField:
                    _scenery = new AsteroidFieldScenery();
                    break;
                case SceneryType.Cemetery:
                    _scenery = new CemeteryScenery();
                    break;
                case SceneryType.Nebula:
                    _scenery = new NebulaScenery();
                    break;
                default:
                    Debug.LogError("Background path for " + sceneryType + " not defined.");
                    break;
            }

            // Front variants are appended after the regular ones. Components are loaded twice:
            // once for the full list and once for the available pool.
            Backgrounds.AddRange(_scenery.LoadBackgrounds());
            Backgrounds.AddRange(_scenery.LoadFrontBackgrounds());

            Components.AddRange(_scenery.LoadComponents());
            Components.AddRange(_scenery.LoadFrontComponents());

            AvailableComponents.AddRange(_scenery.LoadComponents());
            AvailableComponents.AddRange(_scenery.LoadFrontComponents());

            var nextLevelConfiguration = LevelController.NextLevelConfiguration;
            // Any non-null metadata adds the unlock foreground prefab it names as an extra
            // background.
            if (nextLevelConfiguration != null && nextLevelConfiguration.LevelDetails.Metadata != null)
            {
                Backgrounds.Add(GetUnlockComponent());
            }

            // Union merges duplicates across the three lists, and null entries are skipped.
            foreach (var b in AvailableComponents.Union(Components).Union(Backgrounds).Where(e => e))
            {
                var backgroundView = b.GetComponent<BackgroundView>();
                if (backgroundView.Speed < 0)
                {
                    // Negative speeds are made positive on the prefabs, so -3 becomes 3.
                    backgroundView.Speed = backgroundView.Speed * -1;
                }
            }

            // This only logs; spawning still goes ahead with whatever prefabs exist.
            if (Components.Count() < _scenery.MinComponentsOnScreen)
            {
                Debug.LogError("Number of available components is lower than the defined minimum number of components in screen.");
            }
        }

        private GameObject GetUnlockComponent()
        {
            // The metadata is appended to the path. For example, metadata 2 gives
            // Sceneries/Unlock/UnlockForeground2.
            return AssetBundleManager.Instance.LoadPrefab("mainassets", "Sceneries/Unlock/UnlockForeground" + LevelController.NextLevelConfiguration.LevelDetails.Metadata);
        }

        private void InitializeComponents()
        {
            // Example: min 2 and max 4 give Range(2, 5). The +1 lets the maximum itself be chosen
            // when the upper bound is excluded.
            var componentsNumber = RandomHelpers.Range(_scenery.MinComponentsOnScreen, _scenery.MaxComponentsOnScreen + 1);

            for (var i = 0; i < componentsNumber; i++)
            {
                SpawnNewComponent();
            }
        }

        private void InitializeBackgrounds()
        {
            float offset = 0;

            // Each non-null background prefab yields two instances laid end to end.
            foreach (var background in Backgrounds.Where(b => b))
            {
                var instance = Instantiate(background, Vector3.zero, Quaternion.identity);

                // A positive speed places the second copy to the right; otherwise it goes to the
                // left.
                var orientation = instance.GetComponent<BackgroundView>().Speed > 0 ? 1 : -1;

                var x = instance.GetComponent<SpriteRenderer>().sprite.bounds.size.x;
                // The offset accumulates across backgrounds, with each pair shifted by a random
                // amount of up to half the world width.
                offset -= RandomHelpers.Range(-ScreenHelpers.WorldSize.x, ScreenHelpers.WorldSize.x) * orientation * 0.5f;
                instance.transform.position = new Vector3(offset, 0, 0);

                // Example: offset -2 and sprite width 20 put the second copy at x = 18.
                var instance2 = Instantiate(background, new Vector3(offset + x * orientation, 0, 0), Quaternion.identity);

                instance.transform.parent = transform;
                instance2.transform.parent = transform;

                // Linked both ways so either copy can be moved beyond the other, and
                // RemoveBackground can drop both entries.
                _backgroundMapper.Add(instance, instance2);
                _backgroundMapper.Add(instance2, instance);
            }
        }

        private void SpawnNewComponent(bool offScreen = false)
        {
            // When the pool is empty, nothing spawns and the on-screen count stays unchanged.
            if (AvailableComponents.Count == 0)
            {
                return;
            }

            var componentToSpawn = AvailableComponents[RandomHelpers.Range(0, AvailableComponents.Count)];

            AvailableComponents.Remove(componentToSpawn);

            var instance = Instantiate(componentToSpawn, Vector3.zero, Quaternion.identity);

            var backgroundComponentScript = instance.GetComponent<BackgroundComponentView>();
            // Records which prefab the instance came from.
            backgroundComponentScript.ClonedFrom = componentToSpawn;

            Vector2 position, spawnLimits;

            float distanceToSpawn = 0;

            // Off-screen spawns start at x = WorldSize.x at a random height. Their x is scaled by
            // a percentage from the interval, their y is left unscaled, and half the sprite's
            // width is added afterwards.
            if (offScreen)
            {
                position = new Vector2(ScreenHelpers.WorldSize.x,
                                       RandomHelpers.Range(-ScreenHelpers.WorldSize.y,
                                       ScreenHelpers.WorldSize.y));

                distanceToSpawn = instance.GetComponent<SpriteRenderer>().bounds.extents.x;
                spawnLimits = new Vector2(RandomHelpers.Range(IntervalForNewSpwanInPercentage.Start, IntervalForNewSpwanInPercentage.End), 100);
            }
            else
            {
                position = new Vector2(RandomHelpers.Range(-ScreenHelpers.WorldSize.x,
                                       ScreenHelpers.WorldSize.x),
                                       RandomHelpers.Range(-ScreenHelpers.WorldSize.y,
                                       ScreenHelpers.WorldSize.y));
                // On-screen spawns use a random point in the world, scaled by the component's own
                // limits.
                spawnLimits = backgroundComponentScript.SpawnLimits;
            }

            // float.MaxValue means no fixed height. Any other SpawnY replaces the random y before
            // scaling.
            if (backgroundComponentScript.SpawnY != float.MaxValue)
            {
                position.y = backgroundComponentScript.SpawnY;
            }

            // Limits are percentages. For example, x = 10 with limits (150, 100) gives x = 15, and
            // the half-width offset is added after that.
            position.Scale(spawnLimits / 100);
            instance.transform.position = new Vector3((position + new Vector2(distanceToSpawn, 0)).x, (position + new Vector2(distanceToSpawn, 0)).y);
            instance.transform.parent = transform;

            // Components with negative speed are mirrored to the opposite side.
            if (instance.GetComponent<BackgroundView>().Speed < 0d)
            {
                instance.transform.position = new Vector3(-instance.transform.position.x, instance.transform.position.y);
            }

            _numberOfComponentsOnScreen++;
        }

        /// <summary>
        /// Places the given background one sprite width beyond its partner in the partner's scroll
        /// direction. For example, a partner at x = 5 with width 20 and positive speed moves it to
        /// x = 25.
        /// </summary>
        public void TranslateToEnd(GameObject background)
        {
            var linkedBackground = _backgroundMapper[background];

            var backWidth = linkedBackground.GetComponent<SpriteRenderer>().sprite.bounds.size.x;

            var orientation = linkedBackground.GetComponent<BackgroundView>().Speed > 0 ? 1 : -1;

            // The y and z positions are reset to 0.
            background.transform.position = new Vector3((backWidth * orientation + linkedBackground.transform.position.x), 0, 0);
        }

        public void ComponentExited(GameObject component)
        {
            // A null component leaves both the count and the pool untouched.
            if (component == null)
            {
                return;
            }

            _numberOfComponentsOnScreen--;
            AvailableComponents.Add(component);

            // No new spawns while the count is still at or above the maximum.
            if (_numberOfComponentsOnScreen >= _scenery.MaxComponentsOnScreen)
            {
                return;
            }

            // A new batch of min to max components is added on top of the current count. Each
            // spawn stops early if the pool is empty.
            var amount = RandomHelpers.Range(_scenery.MinComponentsOnScreen, _scenery.MaxComponentsOnScreen + 1);

            for (var i = 0; i < amount; i++)
            {
                // New components appear just beyond the right edge rather than on screen.
                SpawnNewComponent(true);
            }
        }

        public void RemoveBackground(GameObject background)
        {
            GameObject linkedBackground;
            // Removes the partner's entry first, then this background's own entry.
            if (_backgroundMapper.TryGetValue(background, out linkedBackground))
            {
                _backgroundMapper.Remove(linkedBackground);
            }
            _backgroundMapper.Remove(background);
        }
    }
}
