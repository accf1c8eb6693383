using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.Scenes.MainMenu.Views;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.Unity.Services;
using Host;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests
{
    /// <summary>Scenes started as the host starts them, each start a new process to the game, with a data folder of its own.</summary>
    public abstract class HostedSceneTests : IDisposable
    {
        protected readonly string DataDir = Path.Combine(Path.GetTempPath(), "hosted-" + Guid.NewGuid().ToString("N"));
        private readonly string _previousDataDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
        protected readonly List<string> SceneChanges = new List<string>();

        protected HostedSceneTests()
        {
            Directory.CreateDirectory(DataDir);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
        }

        public void Dispose()
        {
            Player.Reset();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _previousDataDir);
            Directory.Delete(DataDir, true);
        }

        /// <summary>Starts the scene as the host does, as a new process with the game's statics unset.</summary>
        protected void Start(string scene)
        {
            typeof(UnitySceneNavigationService).GetField("_lastScene", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, GameScenes.None);
            typeof(MainMenuView).GetField("_showedLang", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            typeof(MenuSceneriesView).GetField("_sessionSceneryType", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, SceneryType.None);
            LevelController.NextLevelConfiguration = null;
            InjectionProxyContainer.CurrentContainer = null;
            Program.Start(scene);
            Player.SceneLoaded += name => SceneChanges.Add("+" + name);
            Player.SceneUnloaded += name => SceneChanges.Add("-" + name);
        }

        /// <summary>
        /// Runs frames until done holds, for what the game does off the frame loop (a pool thread's
        /// work): bounded in seconds of the clock, not in frames, since the pool thread may start late.
        /// </summary>
        protected static bool RunFramesUntil(Func<bool> done, double seconds = 30)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                if (clock.Elapsed.TotalSeconds > seconds) return false;
                Program.Run(1, new List<InputEvent>());
                Thread.Sleep(1);
            }
            return true;
        }

        protected static void Press(KeyCode key)
        {
            Program.Run(2, new List<InputEvent> { new InputEvent { Frame = 1, Name = key.ToString(), Down = true } });
            Program.Run(2, new List<InputEvent> { new InputEvent { Frame = 1, Name = key.ToString(), Down = false } });
        }
    }
}
