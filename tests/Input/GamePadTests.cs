/*
 * Plays the pad script from the inputs folder through a started level, with a fire prompt that
 * holds Xbox 360 icons, and checks that the pad became the active interface, the icons show, the
 * ship moved and the pause menu opened. The finally block disconnects the pad, so later starts
 * begin with the keyboard.
 */
using System.IO;
using Assets.Scripts.IOToolkit.Input;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Input;
using Host;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Input
{
    public class GamePadTests : HostedSceneTests
    {
        [Fact]
        public void ThePadOfTheReadmeInputScriptSteersTheShipAndOpensThePauseMenu()
        {
            try
            {
                Start("Levels");
                var ship = InjectionProxyContainer.CurrentContainer.GetInstance<SpacecraftMapper>().Player.transform;
                var x = ship.position.x;
                // A fire prompt with the pad's icons: one child for each of its keys.
                var prompt = new GameObject("Prompt").AddComponent<InputKeyDisplayController>();
                prompt.Key = GameKey.FireProjectile;
                var icons = new GameObject("Xbox360").AddComponent<Xbox360KeyDisplay>();
                icons.transform.SetParent(prompt.transform);
                var bumper = new GameObject("RightBumper");
                bumper.transform.SetParent(icons.transform);
                // The script sits in an inputs folder beside the resources and runs for 440
                // frames.
                Program.Run(440, InputEvent.Read(File.ReadAllLines(Path.Combine(Player.ResourcesPath, "..", "inputs", "pad-ship.txt"))));

                // The pad's input makes it the active interface, and the prompt then shows its
                // icon object and the bumper child.
                Assert.IsType<Xbox360ControllerDefaultInterface>(InputController.ActiveInterfaceDescriptor.Interface);
                Assert.True(icons.gameObject.activeSelf && bumper.activeSelf);
                // Moving more than one unit to the left shows that the stick steered the ship.
                Assert.True(ship.position.x < x - 1f);
                Assert.Contains("+PauseMenu", SceneChanges);
            }
            finally
            {
                // The next start is a new process to the game: no pad is connected there.
                InputController.Disconnect(InputController.ActiveInterfaceDescriptor);
            }
        }
    }
}
