/*
 * Starts the game from its first scene as the host does and drives it with the input files that
 * Runs.InputFile locates, or with single key presses where state must be read partway. Input turns
 * a file into events. Run replays only the events between two frames, renumbered from zero, so a
 * file can be run in slices with assertions between them. Logged captures console output so a run
 * can be checked for logged exceptions. Boot reaches the menu past the language pop-up.
 * OpenStellarNet reaches the StellarNet screen from the menu with the arrow keys. The tests cover
 * the menu tour and quit, the options changes and their reload after closing, the StellarNet tabs,
 * rows and percentages, and leaving Lost Galaxy by its back button.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Assets.Scripts.IOToolkit.Input;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.Scenes.MainMenu.Views;
using Assets.Scripts.Scenes.StellarNet.Controls;
using Assets.Scripts.Scenes.StellarNet.Views;
using Assets.Scripts.System.Controllers;
using Host;
using UnityEngine;
using UnityEngine.Headless;
using UnityEngine.UI;
using Xunit;

namespace Tests.Screens
{
    /// <summary>
    /// The menu and the screens it opens, started as the host starts them and driven by keys: the
    /// README's input files, and the keys themselves where a screen's state is read between them.
    /// </summary>
    public class ScreenKeysTests : HostedSceneTests
    {
        /// <summary>Boots, and closes the language pop-up over the menu by Return on its first language.</summary>
        private void Boot()
        {
            // The first 300 frames let the menu and the language pop-up appear; Return picks the
            // first language, and 300 more frames let the pop-up close.
            Start(Program.FirstScene);
            Program.Run(300, new List<InputEvent>());
            Press(KeyCode.Return);
            Program.Run(300, new List<InputEvent>());
        }

        private static List<InputEvent> Input(string file)
        {
            // Runs.InputFile gives the path of the named input file, and each line is parsed into
            // an event.
            return InputEvent.Read(File.ReadAllLines(Runs.InputFile(file)));
        }

        /// <summary>Runs the frames of an input file from one frame to another, the events of those frames applied.</summary>
        private static void Run(List<InputEvent> input, int from, int to)
        {
            // Keeps events after from and up to to, with frames renumbered: for the slice 590 to
            // 750, an event at frame 600 becomes frame 10 and 160 frames run; an event at exactly
            // 590 belongs to the slice before.
            var part = input.Where(e => e.Frame > from && e.Frame <= to)
                .Select(e => new InputEvent { Frame = e.Frame - from, Name = e.Name, Down = e.Down }).ToList();
            Program.Run(to - from, part);
        }

        /// <summary>Runs and returns what the game printed meanwhile.</summary>
        private static string Logged(Action run)
        {
            // The previous writer is kept so the finally block can put it back even if run throws,
            // and later output is not lost into this log.
            var output = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                run();
            }
            finally
            {
                Console.SetOut(output);
            }
            return log.ToString();
        }

        [Fact]
        public void TheMenuInputOpensAndClosesEachEntryPagesTheTutorialBackAndQuits()
        {
            Start(Program.FirstScene);
            // All 1500 frames of menu.txt run under the console capture, so any exception line
            // logged during the run is collected.
            var log = Logged(() => Program.Run(1500, Input("menu.txt")));

            Assert.Equal(new[]
            {
                "+MainMenu", "+LangSelPop", "-LangSelPop", "-MainData", "+StellarNet", "-StellarNet", "+Options", "-Options",
                "-MainMenu", "+Tutorial", "-Tutorial", "+MainMenu"
            }, SceneChanges);
            // The end of menu.txt asks the player to quit.
            Assert.True(Player.QuitRequested);
            // The engine logs each exception a script throws on a line of its own.
            Assert.DoesNotMatch("(?m)^Exception: ", log);
        }

        [Fact]
        public void TheOptionsInputChangesAVolumeAndTheDifficultyRemapsAKeyAndResetsItAndTheNextStartReadsThemBack()
        {
            Start(Program.FirstScene);
            var input = Input("options.txt");
            // The first 590 frames change a volume, which should land between 0.7 and 0.8.
            Run(input, 0, 590);
            var options = MainMenuView.Instance.MetricsController.Metrics.OptionsData;
            // The difficulty is kept here so the next slice can be checked for a change.
            var difficulty = options.Difficulty;
            Assert.InRange(options.AudioData.Background, 0.7f, 0.8f);
            // Frames 590 to 750 change the difficulty and bind Up to I.
            Run(input, 590, 750);
            Assert.NotEqual(difficulty, options.Difficulty);
            Assert.Equal("I", InputController.ActiveInterfaceDescriptor.Interface.GetMapping("Up").First());
            // Frames 750 to 900 set Up back to UpArrow and close Options.
            Run(input, 750, 900);
            Assert.Equal("UpArrow", InputController.ActiveInterfaceDescriptor.Interface.GetMapping("Up").First());
            Assert.Equal("-Options", SceneChanges.Last());

            // Closing saves the profile; the next start reads the options back.
            difficulty = options.Difficulty;
            Program.Close();
            // Boot starts again from the first scene, so the options are read from what the close
            // stored.
            Boot();
            options = MainMenuView.Instance.MetricsController.Metrics.OptionsData;
            Assert.Equal(difficulty, options.Difficulty);
            Assert.InRange(options.AudioData.Background, 0.7f, 0.8f);
        }

        /// <summary>Opens StellarNet from the menu by keys, and lets its tabs start.</summary>
        private static StellarNetItemList OpenStellarNet()
        {
            // Three Down presses move from the first menu entry to StellarNet.
            for (var i = 0; i < 3; i++) Press(KeyCode.DownArrow);
            Press(KeyCode.Return);
            Program.Run(10, new List<InputEvent>());
            return SceneTable.Roots.OfType<StellarNetItemList>().Last();
        }

        [Fact]
        public void StellarNetTabsAreBrowsedByTheArrowsAndEachShowsItsFigures()
        {
            Boot();
            var screen = OpenStellarNet();
            var headers = screen.Headers.GetComponent<HeaderController>();

            var shown = new List<string>();
            // The active header is recorded after each Right press; the fifth press lands on
            // Missions, whose template is checked next.
            for (var i = 0; i < 5; i++)
            {
                Press(KeyCode.RightArrow);
                shown.Add(headers.ActiveHeader.name);
            }
            Assert.Equal(new[] { "Perks", "Consumables", "Bosses", "Spacecrafts", "Missions" }, shown);
            var missions = screen.Lists.GetComponentInChildren<MissionListItemTemplate>();
            // UniqueComplete shows completed over total missions, for example 0/12 if there were
            // twelve.
            Assert.Equal(missions.ViewModel.CompletedMissions + "/" + missions.ViewModel.TotalMissions, missions.UniqueComplete.text);
        }

        [Fact]
        public void StellarNetRowsShowTheirBossesPerksShipsAndMissions()
        {
            Boot();
            var metrics = MainMenuView.Instance.MetricsController.Metrics;
            // The metrics are changed before StellarNet opens, so its lists are built from these
            // counts.
            metrics.PlayerMetrics.BossKillTable.Increment("Bally");
            // One appearance and one action are declared for the perk, which the perk row shows as
            // a usage count of 1.
            metrics.FeatureMetrics.PerksCounter.DeclareExplicitAppearance("SpacecraftUpHealth10Perk");
            metrics.FeatureMetrics.PerksCounter.DeclareExplicitAction("SpacecraftUpHealth10Perk");
            var lists = OpenStellarNet().Lists;

            var bosses = lists.GetComponentsInChildren<BossInfoTemplate>();
            // Eight boss rows are listed, and Bally is first.
            Assert.Equal(8, bosses.Length);
            Assert.Equal(new[] { "Bally", "1" }, new[] { bosses[0].Name.text, bosses[0].Wins.text });
            Assert.True(bosses[0].Defeated.activeSelf);
            Assert.All(bosses.Skip(1), row => Assert.Equal("0", row.Wins.text));
            // Exactly one perk row has a usage of 1, and for the id SpacecraftUpHealth10Perk its
            // name reads with spaces and without the Perk suffix.
            var perk = Assert.Single(lists.GetComponentsInChildren<FeatureInfoTemplate>(), row => row.Usages.text == "1");
            Assert.Equal("Spacecraft Up Health 10", perk.Name.text);
            var ships = lists.GetComponentsInChildren<SpacecraftInfoTemplate>();
            // Mole is the first ship row.
            Assert.Equal("Mole", ships[0].Name.text);
            // A new profile has two ships unlocked, Mole and Lotus.
            Assert.Equal(2, ships.Count(row => row.Unlocked.activeSelf));
            var missions = lists.GetComponentsInChildren<MissionInfoTemplate>();
            Assert.NotEmpty(missions);
            // Every mission row shows its type's name and 0 completions on a new profile.
            Assert.All(missions, row => Assert.Equal(new[] { row.Item.Type.ToString(), "0" }, new[] { row.Type.text, row.Completed.text }));
        }

        [Fact]
        public void StellarNetSpacecraftsTabCountsTheUnlockedAmongEveryPlayableShip()
        {
            Boot();
            // Unity's bool conversion of an object is false once it is destroyed, so this picks
            // the last scene root still alive and reads the playable ships from its binder.
            var playable = SceneTable.Roots.OfType<ContextViewBase>().Last(root => root).InjectionBinder
                .GetInstance<SpacecraftController>().GetPlayableSpacecrafts().Count;
            var screen = OpenStellarNet();

            // The spacecrafts tab lists every playable ship.
            Assert.Equal(playable, screen.StellarNetSpacecraftsViewModel.Spacecrafts.Count);
            // A new profile has two of them unlocked, Mole and Lotus.
            Assert.True(playable > 2);
            // The progress is unlocked times 100 over playable; with 8 playable ships it would be
            // 2 * 100 / 8 = 25.
            Assert.Equal(2 * 100f / playable, screen.StellarNetProgressViewModel.Spacecrafts);
        }

        [Fact]
        public void AZeroCompletionReadsZeroUnderItsLabel()
        {
            Boot();
            var bosses = OpenStellarNet().Lists.GetComponentInChildren<BossListItemTemplate>().CompletedPercentage;
            // Ten frames let the bar show its value before its text is read.
            Program.Run(10, new List<InputEvent>());

            Assert.Equal("0", bosses.PropValue.GetComponent<Text>().text);
            // A zero completion shows the text 0, with Completed as the label beside it.
            Assert.Equal("Completed", bosses.PropName.GetComponent<Text>().text);
        }

        [Fact]
        public void TheLostGalaxyInputClosesItByItsBackButton()
        {
            Start("LostGalaxy");
            // lostgalaxy.txt runs for 120 frames; only the unload is recorded, because the scene
            // was started directly.
            Program.Run(120, Input("lostgalaxy.txt"));
            Assert.Equal(new[] { "-LostGalaxy" }, SceneChanges);
        }
    }
}
