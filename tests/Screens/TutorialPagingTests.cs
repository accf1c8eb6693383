using System;
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.IOToolkit.Input;
using Assets.Scripts.IOToolkit.Input.Interfaces.Model;
using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.Scenes.Tutorial.Views;
using Assets.Scripts.System.Input;
using Assets.Scripts.Unity.Services;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Screens
{
    public class TutorialPagingTests
    {
        private static GameObject Page(GameObject parent, string name)
        {
            var page = new GameObject(name);
            page.transform.SetParent(parent.transform);
            return page;
        }

        [Fact]
        public void ArrowKeysPageThroughTheTutorialOnePageAtATime()
        {
            Player.Reset();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            InputController.SetDefaultInterface(
                new RemappedUnityInterfaceDescriptor { Factory = () => new UnityControllerDefaultInterface() },
                new Dictionary<string, int>());
            InputController.Enable();

            var root = new GameObject("Tutorial");
            root.SetActive(false);
            root.AddComponent<RectTransform>().sizeDelta = new Vector2(1280, 720);
            var view = root.AddComponent<TutorialControlView>();
            var pages = Page(root, "Pages");
            view.GameSetupDataTemplate = Page(pages, "Reference");
            view.GameSetupDataTemplate.AddComponent<RectTransform>();
            view.Intro = Page(pages, "Intro");
            view.TutorialPanels = new[] { Page(pages, "Move"), Page(pages, "Fire") };
            view.Confirmation = Page(pages, "Confirmation");
            view.LeftArrow = Page(root, "Left");
            view.LeftArrow.AddComponent<Animator>();
            view.RightArrow = Page(root, "Right");
            view.RightArrow.AddComponent<Animator>();
            view.InputManager = new PcInputManager();
            view.AudioService = new OptionsAudioTests.CountingAudio();
            root.SetActive(true);
            Player.RunFrames(2);

            Assert.True(view.Intro.activeSelf);
            Assert.False(view.TutorialPanels[0].activeSelf);

            Player.SetKey(KeyCode.RightArrow, true);
            Player.Step();
            Assert.False(view.Intro.activeSelf);
            Assert.True(view.TutorialPanels[0].activeSelf);

            // Held on, it reaches the last page and stays there.
            Player.RunFrames(300);
            Assert.True(view.Confirmation.activeSelf);
            Assert.False(view.TutorialPanels[1].activeSelf);
            Assert.False(pages.GetComponent<MenuListView>().CanGoNext);
        }
    }
}
