/*
 * View-model logic for the level-selection screen and the run flow around it, plus a level name
 * builder and a thread-pool helper. LevelManagerViewModel starts the level graph, starts levels,
 * records the last started level and sends the player to the next scene. AddNames hands the graph
 * to LevelNameGenerator on a thread-pool thread, so names appear some time after the call returns.
 * PreviousLevel is set by StartLevel and cleared on death, endless mode and every main-menu route,
 * and PerkSelectionViewModel reads it.
 */
using System;
using System.Linq;
using System.Threading;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.Scenes.Components.Ui.Model.Graphs;
using Assets.Scripts.Scenes.Options.ViewModels;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Services;
using UnityEngine;
using Assets.Scripts.Unity.Services;
using Assets.Scripts.System.Common;
using Assets.Scripts.Unity.Helpers;
using Assets.Scripts.System.Slam;
using System.Collections.Generic;
using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.Scenes.Levels.Views;
using System.Runtime.CompilerServices;

namespace Assets.Scripts.System.ViewModels
{
    public static class ThreadPoolExtensions
    {
        /// <summary>
        /// Wraps a parameterless action in the thread pool's state-taking callback. It returns at
        /// once and the action runs later.
        /// </summary>
        public static void QueueUserWorkItem(Action action)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                action();
            });
        }

        public static void Sleep(int milis)
        {
            Thread.Sleep(milis);
        }
    }

    /// <summary>
    /// Builds level names by combining a scenery-specific format string with a name part, both read
    /// as string resources by key. It remembers every name it gives out until Reset, so names
    /// within one batch stay distinct.
    /// </summary>
    public class LevelNameGenerator
    {
        private ListDictionary<SceneryType, string> _sceneryNames = new ListDictionary<SceneryType, string>();
        private List<string> _names = new List<string>();
        private readonly List<string> _usedNames = new List<string>();

        /// <summary>
        /// Initialize runs lazily on first use, and again while no "LevelName" keys were found.
        /// </summary>
        public void GenerateFor(LevelDetails item)
        {
            if (_names.Count == 0) Initialize();

            List<string> sceneryNames = _sceneryNames[item.SceneryType];
            // A scenery type with no keys of its own falls back to the pooled keys of all scenery
            // types.
            if (sceneryNames.Count == 0)
                sceneryNames = _sceneryNames.Values.Where(v => v.Count > 0).SelectMany(v => v).ToList();
            var sceneryName = sceneryNames.Shuffle().FirstOrDefault();
            var namePart = _names.Shuffle().First();
            item.Name = BuildName(sceneryName, namePart);

            // A clash picks an unused combination instead; once every combination is used, a
            // counter is appended to keep the name unique.
            if (_usedNames.Contains(item.Name))
            {
                // BuildName gives the same text for the same pair of keys, so built candidates can
                // be compared with names already stored. If every pair is taken, a name such as
                // "Red Reach" becomes "Red Reach (2)", then "Red Reach (3)", and so on.
                var unused = sceneryNames.SelectMany(s => _names.Select(n => BuildName(s, n)))
                    .Where(n => !_usedNames.Contains(n)).Distinct().ToList();
                if (unused.Count > 0)
                    item.Name = unused.Shuffle().First();
                else
                {
                    var baseName = item.Name;
                    var counter = 2;
                    while (_usedNames.Contains(item.Name))
                        item.Name = $"{baseName} ({counter++})";
                }
            }

            _usedNames.Add(item.Name);
        }

        /// <summary>
        /// The scenery resource is a format string, and the name-part resource fills its {0}.
        /// </summary>
        private static string BuildName(string sceneryName, string namePart)
        {
            var format = ResourceManager.GetString(sceneryName);

            var name = string.Format(format, ResourceManager.GetString(namePart));

            // "#x" becomes "#" plus a number from 1 to 999 from a Random seeded with the name's
            // hash code. Equal texts get the same number under the same hash function.
            if (name.Contains("#x"))
                name = name.Replace("#x", "#" + new global::System.Random(name.GetHashCode()).Next(1, 1000));
            return name;
        }

        private void Initialize()
        {
            var stringResources = ResourceManager.Instance.StringResources.GetAllValues();
            var sceneryTypes = Enum.GetValues(typeof(SceneryType));

            // Keys are matched by substring, so any key containing "SceneryForest" (for example)
            // is listed under that type.
            foreach (var sceneryType in sceneryTypes)
            {
                var name = $"Scenery{sceneryType.ToString()}";
                _sceneryNames.Add((SceneryType) sceneryType,
                    stringResources.Where(v => v.Key.Contains(name))
                    .Select(kv => kv.Key).ToList()
                );
            }

            _names = stringResources.Where(v => v.Key.Contains("LevelName"))
                .Select(kv => kv.Key).ToList();
        }

        /// <summary>
        /// Clears only the used-name record; the cached resource keys stay loaded.
        /// </summary>
        public void Reset()
        {
            _usedNames.Clear();
        }
    }

    public class LevelManagerViewModel : ObservableObject
    {
        private LevelNameGenerator _nameGenerator = new LevelNameGenerator();

        public const string IsGraphViewFocusedPropertyName = "IsGraphViewFocused";

        /// <summary>
        /// Starts as true; the setter raises a change notice only on a real change.
        /// </summary>
        private bool _isGraphViewFocused = true;

        [Inject]
        public SpacecraftController SpacecraftController { get; set; }

        [Inject]
        public UiCreatorController SpawnController { get; set; }

        [Inject]
        public WeaponController WeaponController { get; set; }

        [Inject]
        public LevelController LevelController { get; set; }

        [Inject]
        public PlayerController PlayerController { get; set; }

        [Inject]
        public SelectionViewModel SelectionViewModel { get; set; }

        [Inject]
        public PerkContainer PerkContainer { get; set; }

        [Inject]
        public InjectionProxy<LevelStateController> LevelStateController { get; set; }

        [Inject]
        public IAudioService AudioService { get; set; }

        [Inject]
        public OptionsViewModel OptionsViewModel { get; set; }

        public bool IsGraphViewFocused
        {
            get => this._isGraphViewFocused;
            set
            {
                if (this._isGraphViewFocused == value)
                    return;

                this._isGraphViewFocused = value;
                this.RaisePropertyChanged(LevelManagerViewModel.IsGraphViewFocusedPropertyName);
            }
        }

        public GraphPoint<LevelDetails> PreviousLevel { get; private set; }

        public void Initialize()
        {
            // With no spacecraft chosen, the selection menu opens on top of this scene, and the
            // graph is still generated.
            if (PlayerController.Spacecraft == null)
            {
                UnitySceneNavigationService.NavigateToAdditiveScene(GameScenes.SpacecraftSelectionMenu);
            }

            LevelController.GenerateGraph();
        }

        public void PlayerDied()
        {
            this.PreviousLevel = null;
            this.AudioService.CleanupUnique();
            UnitySceneNavigationService.NavigateToScene(GameScenes.Nightmare);
        }

        public void GoToEndless()
        {
            this.PreviousLevel = null;
            this.AudioService.CleanupUnique();
            UnitySceneNavigationService.NavigateToScene(GameScenes.EndlessMode);
        }

        private void RunEnded(RunEndedReason reason)
        {
            LevelController.RunEnded(reason);
        }

        public bool StartLevel(GraphPoint<LevelDetails> level)
        {
            // Returns false without starting anything while no spacecraft is chosen.
            if (PlayerController.Spacecraft == null) return false;

            // A merchant level is handled on this screen and marked completed at once. Any other
            // level is generated and its scene is loaded.
            if (level.Item.LevelType == LevelType.Merchant)
            {
                SelectionViewModel.ShowMerchant();
                LevelController.MerchantLevel(level);
                level.Item.Completed = true;
            }
            else
            {
                LevelController.GenerateLevel(level);
                UnitySceneNavigationService.NavigateToScene(GameScenes.Levels);
            }

            // Kept so the perk selection after the level can read its level number and ship-unlock
            // flag.
            this.PreviousLevel = level;

            return true;
        }

        public void LevelResumed()
        {
            LevelStateController.Proxy.ReportGameResume();
        }

        public void Exit()
        {
            Application.Quit();
        }

        public void GoToMainMenuFromInGame()
        {
            NavigateToMainMenu(true, RunEndedReason.Quit);
        }

        /// <summary>
        /// Goes to the menu without reporting a run end.
        /// </summary>
        public void GoToMainMenuAfterGameOver()
        {
            this.PreviousLevel = null;
            NavigateToMainMenu();
        }

        /// <summary>
        /// Reports the quit either through the level-state controller (from inside a level) or
        /// straight to LevelController.RunEnded. An exception from either report is logged, and the
        /// main menu still loads.
        /// </summary>
        private void NavigateToMainMenu(bool notifyLevelStateController, RunEndedReason reason)
        {
            try
            {
                this.PreviousLevel = null;
                if (notifyLevelStateController)
                {
                    LevelStateController.Proxy.PlayerQuit(reason);
                }
                else
                {
                    this.RunEnded(reason);
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }

            NavigateToMainMenu();
        }

        public void NavigateToMainMenu()
        {
            this.AudioService.CleanupUnique();
            UnitySceneNavigationService.NavigateToScene(GameScenes.MainMenu);
        }

        /// <summary>
        /// QuitGraphSelection
        /// </summary>
        public void GoToMainMenu()
        {
            NavigateToMainMenu(false, RunEndedReason.QuitGraphSelection);
        }

        /// <summary>
        /// GoToMainMenuFromRunEnd -> Completed
        /// </summary>
        public void GoToMainMenuFromRunEnd()
        {
            NavigateToMainMenu(false, RunEndedReason.Completed);
        }

        public void AddNames(Graph<LevelDetails> graph)
        {
            // A named first point is taken to mean the graph is already named, so the call
            // returns.
            if (!string.IsNullOrEmpty(graph.FirstPoint.Item.Name)) return;

            _nameGenerator.Reset();

            // Names are written on a thread-pool thread, so readers right after this call may
            // still see empty names.
            ThreadPoolExtensions.QueueUserWorkItem(delegate
            {
                foreach (var graphPoint in graph)
                {
                    _nameGenerator.GenerateFor(graphPoint.Item);
                }
            });
        }

        public void OpenOptions()
        {
            // Options opened from here hide the data option.
            this.OptionsViewModel.HideDataOption = true;
            UnitySceneNavigationService.NavigateToAdditiveAsyncScene(GameScenes.Options);
        }
    }
}
