using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.IOToolkit.Resources.Data;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.Scenes.MainMenu.Views;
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
    /// <summary>The main menu reached from the boot and driven by keys, as the host drives it.</summary>
    public class MainMenuKeysTests : IDisposable
    {
        private readonly string _dataDir = Path.Combine(Path.GetTempPath(), "menu-" + Guid.NewGuid().ToString("N"));
        private readonly string _previousDataDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
        private readonly List<string> _scenes = new List<string>();

        public MainMenuKeysTests()
        {
            Directory.CreateDirectory(_dataDir);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _dataDir);
        }

        public void Dispose()
        {
            Player.Reset();
            ResourceManager.Instance.CurrentLanguage = Languages.English;
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _previousDataDir);
            Directory.Delete(_dataDir, true);
        }

        /// <summary>Boots; as the menu loads, the language is picked as the language pop-up picks it.</summary>
        private void Boot()
        {
            typeof(UnitySceneNavigationService).GetField("_lastScene", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, GameScenes.None);
            LevelController.NextLevelConfiguration = null;
            InjectionProxyContainer.CurrentContainer = null;
            Program.Start(Program.FirstScene);
            Player.SceneLoaded += name =>
            {
                if (name == "MainMenu") ResourceManager.Instance.CurrentLanguage = Languages.Russian;
                _scenes.Add("+" + name);
            };
            Player.SceneUnloaded += name => _scenes.Add("-" + name);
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
            Program.Run(600, new List<InputEvent>());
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
    }
}
