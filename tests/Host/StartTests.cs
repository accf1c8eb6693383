using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.Scenes.MainMenu.Views;
using Host;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Host
{
    /// <summary>The program started the way the host starts it, through its scene table.</summary>
    public class StartTests : IDisposable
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
            Program.Start(scene);
            Player.SceneLoaded += name => _scenes.Add("+" + name);
            Player.SceneUnloaded += name => _scenes.Add("-" + name);
        }

        [Fact]
        public void TheFirstSceneBootsIntoTheMainMenuWithTheProfileLoadedAndSavesItOnClose()
        {
            Start(Program.FirstScene);
            Program.Run(400, new List<InputEvent>());

            Assert.Equal(new[] { "+MainMenu", "-MainData" }, _scenes.FindAll(s => !s.EndsWith("LangSelPop")));
            Assert.NotNull(MainMenuView.Instance.MetricsController.Metrics);
            Program.Close();
            Assert.True(File.Exists(Path.Combine(_dataDir, "stellarnet.json")));
        }
    
        [Fact]
        public void AnEndlessRunStartedFromTheMenuSpawnsThePlayerAndDeploysTheFirstWave()
        {
            Start(Program.FirstScene);
            Program.Run(400, new List<InputEvent>());
            var selection = MainMenuView.Instance.MainMenuViewModel.SelectionViewModel;

            MainMenuView.Instance.MainMenuViewModel.StartEndlessMode();
            Program.Run(10, new List<InputEvent>());
            selection.Initialize();
            var ships = selection.PlayerController.SpacecraftController;
            selection.Spacecraft = ships.GetNewSpacecraft(ships.GetPlayableSpacecrafts().First().Name);
            selection.SelectionComplete();
            Program.Run(120, new List<InputEvent>());

            Assert.Contains("+Levels", _scenes);
            var level = InjectionProxyContainer.CurrentContainer;
            Assert.Same(selection.PlayerController.Spacecraft, level.GetInstance<SpacecraftMapper>().Player.Spacecraft);
            var waves = level.GetInstance<WaveController>();
            Assert.Equal(1, waves.CurrentWave);
            Assert.True(waves.ShipsOnScreen > 0);
        }
    }
}
