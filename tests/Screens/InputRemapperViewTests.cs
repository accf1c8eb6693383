using System;
using System.IO;
using System.Linq;
using Assets.Scripts.IOToolkit.Input;
using Assets.Scripts.Scenes.Options.Controls;
using Assets.Scripts.System.Input;
using Assets.Scripts.Unity.Services;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Headless;
using UnityEngine.UI;
using Xunit;

namespace Tests.Screens
{
    public class InputRemapperViewTests
    {
        /// <summary>
        /// Creates an empty object with the given name under the parent's transform.
        /// </summary>
        private static GameObject Child(GameObject parent, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            return child;
        }

        /// <summary>
        /// Every button the view is given carries both a Button and an EventTrigger component.
        /// </summary>
        private static GameObject NewButton(GameObject parent, string name)
        {
            var button = Child(parent, name);
            button.AddComponent<Button>();
            button.AddComponent<EventTrigger>();
            return button;
        }

        /// <summary>
        /// Holds the key down for the given frames and then up for as many, so the player sees a
        /// full press and release; the default is two frames each.
        /// </summary>
        private static void Press(KeyCode key, int frames = 2)
        {
            Player.SetKey(key, true);
            Player.RunFrames(frames);
            Player.SetKey(key, false);
            Player.RunFrames(frames);
        }

        [Fact]
        public void KeyPickedInTheControlsPageDrivesTheSelectedAction()
        {
            Player.Reset();
            // Game data is read from a new random temporary folder, so no other run's saved files
            // are read.
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            // The broker object and an EventSystem are created first, before the input manager and
            // the page that rely on them.
            new GameObject("MainData").AddComponent<GameControllerInterfaceBroker>();
            new GameObject("EventSystem").AddComponent<EventSystem>();
            var input = new PcInputManager();

            var page = new GameObject("Controls");
            // In Unity a component added to an inactive object does not start until the object is
            // turned on, so every field below is set before the view starts.
            page.SetActive(false);
            var view = page.AddComponent<InputRemapperView>();
            view.ListParent = Child(page, "List");
            view.ReferenceObj = Child(view.ListParent, "Row");
            view.EditControlsButton = NewButton(page, "Edit");
            view.SetDefaultButton = NewButton(page, "Default");
            view.ControlsOverlay = Child(page, "Overlay");
            view.PopUp = Child(page, "PopUp");
            view.InputRemapController = new InputRemapController();
            view.InputManager = input;
            // Reuses the sound-counting service from OptionsAudioTests; only its presence matters
            // here.
            view.AudioService = new Tests.Screens.OptionsAudioTests.CountingAudio();
            page.SetActive(true);
            // Two frames let the newly activated page run its start-up.
            Player.RunFrames(2);

            // Views made at run time are injected by their context; here by hand.
            page.GetComponent<ButtonEditStateView>().InputManager = input;
            // Invoking onClick acts as a click on Edit, and the next two frames let the page
            // react.
            view.EditControlsButton.GetComponent<Button>().onClick.Invoke();
            Player.RunFrames(2);
            Assert.False(view.ControlsOverlay.activeSelf);

            // Ok on the first row (Up) opens the popup; the next key pressed is bound to Up.
            Press(KeyCode.Return);
            Assert.True(view.PopUp.activeSelf);
            // The key pressed while the popup is open becomes the binding of the selected row, Up.
            Press(KeyCode.I);

            Assert.False(view.PopUp.activeSelf);
            Assert.Equal("I", InputController.ActiveInterfaceDescriptor.Interface.GetMapping("Up").First());
            Player.SetKey(KeyCode.I, true);
            Player.Step();
            Assert.Equal(1f, input.MoveVertical);
        }
    }
}
