using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.Scenes.MainMenu.Views;
using Assets.Scripts.Unity.Services;
using Host;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Host
{
    /// <summary>The program started the way the host starts it, through its scene table.</summary>
    public partial class StartTests : IDisposable
    {
        private readonly string _dataDir = Path.Combine(Path.GetTempPath(), "host-" + Guid.NewGuid().ToString("N"));
        private readonly string _previousDataDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
        private readonly List<string> _scenes = new List<string>();

        public StartTests()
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

        private void Start(string scene)
        {
            // Each start is a new process to the game: its statics start unset.
            typeof(UnitySceneNavigationService).GetField("_lastScene", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, GameScenes.None);
            LevelController.NextLevelConfiguration = null;
            InjectionProxyContainer.CurrentContainer = null;
            Program.Start(scene);
            Player.SceneLoaded += name => _scenes.Add("+" + name);
            Player.SceneUnloaded += name => _scenes.Add("-" + name);
        }

        [Fact]
        public void TheFirstSceneBootsIntoTheMainMenuWithTheProfileLoadedAndSavesItOnClose()
        {
            Start(Program.FirstScene);
            // The menu loads once the splash has faded in and out.
            Program.Run(150, new List<InputEvent>());
            Assert.Empty(_scenes);
            Program.Run(250, new List<InputEvent>());

            Assert.Equal(new[] { "+MainMenu", "-MainData" }, _scenes.FindAll(s => !s.EndsWith("LangSelPop")));
            Assert.NotNull(MainMenuView.Instance.MetricsController.Metrics);
            Program.Close();
            Assert.True(File.Exists(Path.Combine(_dataDir, "stellarnet.json")));
        }
    
        [Fact]
        public void StartingLevelsSpawnsThePlayerAndDeploysTheFirstWave()
        {
            Start("Levels");
            Program.Run(120, new List<InputEvent>());

            var level = InjectionProxyContainer.CurrentContainer;
            var player = level.GetInstance<PlayerController>().Spacecraft;
            Assert.NotNull(player);
            Assert.Same(player, level.GetInstance<SpacecraftMapper>().Player.Spacecraft);
            var waves = level.GetInstance<WaveController>();
            Assert.Equal(1, waves.CurrentWave);
            Assert.True(waves.ShipsOnScreen > 0);
        }

        public static IEnumerable<object[]> Scenes()
        {
            var scenes = Enum.GetNames(typeof(GameScenes)).Except(new[] { "None", "Null" });
            return new[] { Program.FirstScene }.Concat(scenes).Select(name => new object[] { name });
        }

        [Theory]
        [MemberData(nameof(Scenes))]
        public void EverySceneLoadsAndRunsFramesWithoutAnException(string scene)
        {
            var output = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                Start(scene);
                Program.Run(120, new List<InputEvent>());
            }
            finally
            {
                Console.SetOut(output);
            }

            Assert.Contains("scene loaded: " + scene, log.ToString());
            // The engine logs each exception a script throws on a line of its own.
            Assert.DoesNotMatch("(?m)^Exception: ", log.ToString());
        }
    }
}
