using System;
using System.Collections.Generic;
using System.IO;
using Host;
using Tests.Host;
using UnityEngine;
using UnityEngine.Headless;

namespace Tests.Screens
{
    /// <summary>Scenes started as the host starts them, each start a new process to the game, with a data folder of its own.</summary>
    public abstract class HostedSceneTests : IDisposable
    {
        private readonly string _dataDir = Path.Combine(Path.GetTempPath(), "hosted-" + Guid.NewGuid().ToString("N"));
        private readonly string _previousDataDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
        protected readonly List<string> Scenes = new List<string>();

        protected HostedSceneTests()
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

        /// <summary>Starts the scene as the host does, as a new process with the game's statics unset.</summary>
        protected void Start(string scene)
        {
            FreshStart.Start(scene);
            Player.SceneLoaded += name => Scenes.Add("+" + name);
        }

        protected static void Press(KeyCode key)
        {
            Program.Run(2, new List<InputEvent> { new InputEvent { Frame = 1, Name = key.ToString(), Down = true } });
            Program.Run(2, new List<InputEvent> { new InputEvent { Frame = 1, Name = key.ToString(), Down = false } });
        }
    }
}
