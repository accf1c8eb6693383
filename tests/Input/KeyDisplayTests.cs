/*
 * Shows that a key prompt follows its action's binding: with the broker on a MainData object, the
 * keyboard display under a fire prompt shows the default key and the frame around it. After a
 * rebind it shows the new key at once, without running another frame.
 */
using System;
using System.IO;
using Assets.Scripts.IOToolkit.Input;
using Assets.Scripts.System.Input;
using UnityEngine;
using UnityEngine.Headless;
using UnityEngine.UI;
using Xunit;

namespace Tests.Input
{
    public class KeyDisplayTests
    {
        [Fact]
        public void PromptShowsTheCurrentKeyOfItsAction()
        {
            Player.Reset();
            // A random folder name gives this test an empty data folder of its own.
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            new GameObject("MainData").AddComponent<GameControllerInterfaceBroker>();

            var prompt = new GameObject("Prompt").AddComponent<InputKeyDisplayController>();
            prompt.Key = GameKey.FireProjectile;
            var keyboard = new GameObject("Keyboard");
            keyboard.transform.SetParent(prompt.transform);
            var display = keyboard.AddComponent<PCDefaultKeyDisplay>();
            var frame = new GameObject("Frame");
            frame.transform.SetParent(keyboard.transform);
            var label = new GameObject("Label");
            label.transform.SetParent(frame.transform);
            display.Key = label.AddComponent<Text>();
            // Two frames let the broker set the keyboard up and the prompt fill its label.
            Player.RunFrames(2);

            Assert.Equal("X", display.Key.text);
            Assert.True(frame.activeSelf);

            // The label reads F right after Bind returns, so the display updates on the rebind
            // itself.
            new InputRemapController().Bind("FireProjectile", KeyCode.F, InputController.ActiveInterfaceDescriptor);
            Assert.Equal("F", display.Key.text);
        }
    }
}
