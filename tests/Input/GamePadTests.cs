using System;
using System.IO;
using Assets.Scripts.IOToolkit.Input;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Input;
using Host;
using Tests.Host;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Input
{
    public class GamePadTests
    {
        [Fact]
        public void ThePadOfTheReadmeInputScriptSteersTheShipAndOpensThePauseMenu()
        {
            var dataDir = Path.Combine(Path.GetTempPath(), "pad-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
            var scenes = "";
            try
            {
                FreshStart.Start("Levels");
                Player.SceneLoaded += name => scenes += name + " ";
                var ship = InjectionProxyContainer.CurrentContainer.GetInstance<SpacecraftMapper>().Player.transform;
                var x = ship.position.x;
                Program.Run(440, InputEvent.Read(File.ReadAllLines(Path.Combine(Player.ResourcesPath, "..", "inputs", "pad-ship.txt"))));

                Assert.IsType<Xbox360ControllerDefaultInterface>(InputController.ActiveInterfaceDescriptor.Interface);
                Assert.True(ship.position.x < x - 1f);
                Assert.Contains("PauseMenu", scenes);
            }
            finally
            {
                // The next start is a new process to the game: no pad is connected there.
                InputController.Disconnect(InputController.ActiveInterfaceDescriptor);
                Player.Reset();
                Directory.Delete(dataDir, true);
            }
        }
    }
}
