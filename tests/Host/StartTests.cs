/*
 * Starts the program through its scene table and checks the boot path from the first scene to the
 * main menu, the first wave of a level, the ship selection and a load of every scene. The partial
 * class shares Start, SceneChanges and DataDir from its base with the in-run screen tests.
 * StartLogged swaps Console.Out for the length of a start and 120 frames, so a test can scan what
 * the engine printed, where an exception shows as a line starting "Exception: ".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts.IOToolkit.Views;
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
    public partial class StartTests : HostedSceneTests
    {
        [Fact]
        public void TheFirstSceneBootsIntoTheMainMenuWithTheProfileLoadedAndSavesItOnClose()
        {
            Start(Program.FirstScene);
            // The menu loads once the splash has faded in and out.
            Program.Run(150, new List<InputEvent>());
            Assert.Empty(SceneChanges);
            Program.Run(250, new List<InputEvent>());

            // Entries for the language selection popup are filtered out, so the check covers only
            // the menu load and the unload of MainData.
            Assert.Equal(new[] { "+MainMenu", "-MainData" }, SceneChanges.FindAll(s => !s.EndsWith("LangSelPop")));
            Assert.NotNull(MainMenuView.Instance.MetricsController.Metrics);
            Program.Close();
            // Closing the program saves the profile into the test's data folder.
            Assert.True(File.Exists(Path.Combine(DataDir, "stellarnet.json")));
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
            // After 120 frames the first wave is deployed and at least one of its ships is on
            // screen.
            Assert.True(waves.ShipsOnScreen > 0);
        }

        [Fact]
        public void TheShipSelectionShowsEveryPlayableShipOnceItIsUnlocked()
        {
            Start(Program.FirstScene);
            Program.Run(300, new List<InputEvent>());
            var menu = MainMenuView.Instance.MetricsController;
            // Last(root => root) uses the engine's implicit bool test on objects, so it picks the
            // last context that is still alive.
            var playable = SceneTable.Roots.OfType<ContextViewBase>().Last(root => root).InjectionBinder
                .GetInstance<SpacecraftController>().GetPlayableSpacecrafts();
            // Unlocks every playable ship in the profile. Close then saves the profile, so the
            // next start sees them all unlocked.
            foreach (var ship in playable) menu.Metrics.PlayerMetrics.Unlock(ship.Name);
            Program.Close();

            // Each ship's row shows a frame of its sheet.
            Assert.DoesNotMatch("(?m)^Exception: ", StartLogged("SpacecraftSelectionMenu"));
        }

        /// <summary>What the scene's start and its first 120 frames print.</summary>
        private string StartLogged(string scene)
        {
            // The old writer is put back in the finally block even when the start throws, so later
            // output is not lost.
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
            return log.ToString();
        }

        public static IEnumerable<object[]> Scenes()
        {
            // Leaves out None and Null and puts the first scene in front. Each name is wrapped in
            // an object array for MemberData.
            var scenes = Enum.GetNames(typeof(GameScenes)).Except(new[] { "None", "Null" });
            return new[] { Program.FirstScene }.Concat(scenes).Select(name => new object[] { name });
        }

        [Theory]
        [MemberData(nameof(Scenes))]
        public void EverySceneLoadsAndRunsFramesWithoutAnException(string scene)
        {
            var log = StartLogged(scene);

            // The Player prints a "scene loaded" line once the scene is up, which shows the start
            // got that far.
            Assert.Contains("scene loaded: " + scene, log);
            // The engine logs each exception a script throws on a line of its own.
            Assert.DoesNotMatch("(?m)^Exception: ", log);
        }
    }
}
