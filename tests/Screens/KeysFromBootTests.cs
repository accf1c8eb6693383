using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts.IOToolkit.Input;
using System.Reflection;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.Scenes.MainMenu.Views;
using Assets.Scripts.Scenes.StellarNet.Views;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.Unity.Services;
using Host;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Screens
{
    /// <summary>The menu and the screens it opens, reached from the boot and driven by keys, as the host drives them.</summary>
    public class KeysFromBootTests : IDisposable
    {
        private readonly string _dataDir = Path.Combine(Path.GetTempPath(), "menu-" + Guid.NewGuid().ToString("N"));
        private readonly string _previousDataDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
        private readonly List<string> _scenes = new List<string>();

        public KeysFromBootTests()
        {
            Directory.CreateDirectory(_dataDir);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _dataDir);
        }

        public void Dispose()
        {
            Player.Reset();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _previousDataDir);
            Directory.Delete(_dataDir, true);
        }

        /// <summary>Boots, and closes the language pop-up over the menu by Return on its first language.</summary>
        private void Boot()
        {
            // Each start is a new process to the game: its statics start unset.
            typeof(MainMenuView).GetField("_showedLang", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            typeof(UnitySceneNavigationService).GetField("_lastScene", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, GameScenes.None);
            LevelController.NextLevelConfiguration = null;
            InjectionProxyContainer.CurrentContainer = null;
            Program.Start(Program.FirstScene);
            Player.SceneLoaded += name => _scenes.Add("+" + name);
            Player.SceneUnloaded += name => _scenes.Add("-" + name);
            Program.Run(300, new List<InputEvent>());
            Press(KeyCode.Return);
            Program.Run(300, new List<InputEvent>());
        }

        private static void Press(KeyCode key)
        {
            Program.Run(2, new List<InputEvent> { new InputEvent { Frame = 1, Name = key.ToString(), Down = true } });
            Program.Run(2, new List<InputEvent> { new InputEvent { Frame = 1, Name = key.ToString(), Down = false } });
        }

        [Fact]
        public void ArrowsMoveTheMenuSelectionAndReturnOpensTheEntryAfterTheBootSceneIsGone()
        {
            Boot();
            Assert.Contains("-MainData", _scenes);
            var menu = MainMenuView.Instance;
            Assert.Same(menu.StartButton.gameObject, EventSystem.current.currentSelectedGameObject);

            Press(KeyCode.DownArrow);
            Press(KeyCode.DownArrow);
            Press(KeyCode.UpArrow);
            Press(KeyCode.DownArrow);
            Assert.Same(menu.OptionsButton.gameObject, EventSystem.current.currentSelectedGameObject);
            var output = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                Press(KeyCode.Return);
                Program.Run(10, new List<InputEvent>());
            }
            finally
            {
                Console.SetOut(output);
            }
            Assert.Contains("+Options", _scenes);
            Assert.DoesNotMatch("(?m)^Exception: ", log.ToString());
        }

        [Fact]
        public void OptionsChangeAVolumeAndTheDifficultyAndRemapAKeyByKeys()
        {
            Boot();
            Press(KeyCode.DownArrow);
            Press(KeyCode.DownArrow);
            Press(KeyCode.Return);
            Program.Run(10, new List<InputEvent>());
            var options = MainMenuView.Instance.MetricsController.Metrics.OptionsData;

            // The first page: Return edits the background volume, held left lowers it, Return ends.
            Press(KeyCode.Return);
            Hold(KeyCode.LeftArrow, 60);
            Press(KeyCode.Return);
            Assert.InRange(options.AudioData.Background, 0.7f, 0.8f);

            // Right turns to the game page, whose first button steps the difficulty.
            Press(KeyCode.RightArrow);
            var difficulty = options.Difficulty;
            Press(KeyCode.Return);
            Assert.NotEqual(difficulty, options.Difficulty);

            // The controls page: edit, Return on the first row (Up) opens the pop-up, I is bound.
            Press(KeyCode.RightArrow);
            Press(KeyCode.Return);
            Press(KeyCode.Return);
            Press(KeyCode.I);
            Assert.Equal("I", InputController.ActiveInterfaceDescriptor.Interface.GetMapping("Up").First());
            // Escape leaves the rows; down to the default button, which resets the keys.
            Press(KeyCode.Escape);
            Press(KeyCode.DownArrow);
            Press(KeyCode.Return);
            Assert.Equal("UpArrow", InputController.ActiveInterfaceDescriptor.Interface.GetMapping("Up").First());

            Press(KeyCode.Escape);
            Program.Run(10, new List<InputEvent>());
            Assert.Contains("-Options", _scenes);

            // Closing saves the profile; the next start reads the options back.
            difficulty = options.Difficulty;
            Program.Close();
            Boot();
            options = MainMenuView.Instance.MetricsController.Metrics.OptionsData;
            Assert.Equal(difficulty, options.Difficulty);
            Assert.InRange(options.AudioData.Background, 0.7f, 0.8f);
        }

        [Fact]
        public void StellarNetTabsAreBrowsedByTheArrowsAndEachShowsItsFigures()
        {
            Boot();
            for (var i = 0; i < 3; i++) Press(KeyCode.DownArrow);
            Press(KeyCode.Return);
            Program.Run(10, new List<InputEvent>());
            var screen = SceneTable.Roots.OfType<StellarNetItemList>().Last();
            var headers = screen.Headers.GetComponent<HeaderController>();

            var shown = new List<string>();
            for (var i = 0; i < 5; i++)
            {
                Press(KeyCode.RightArrow);
                shown.Add(headers.ActiveHeader.name);
            }
            Assert.Equal(new[] { "Perks", "Consumables", "Bosses", "Spacecrafts", "Missions" }, shown);
            var missions = screen.Lists.GetComponentInChildren<MissionListItemTemplate>();
            Assert.Equal(missions.ViewModel.CompletedMissions + "/" + missions.ViewModel.TotalMissions, missions.UniqueComplete.text);

            Press(KeyCode.Escape);
            Program.Run(10, new List<InputEvent>());
            Assert.Contains("-StellarNet", _scenes);
        }

        private static void Hold(KeyCode key, int frames)
        {
            Program.Run(frames, new List<InputEvent> { new InputEvent { Frame = 1, Name = key.ToString(), Down = true } });
            Program.Run(2, new List<InputEvent> { new InputEvent { Frame = 1, Name = key.ToString(), Down = false } });
        }
    }
}
