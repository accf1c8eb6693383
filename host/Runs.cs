// The scenes that the game opens only inside a run: the level, the consumables screen it opens over
// itself, the screens a level ends in, and the endless screen, which opens the ship selection over
// itself. Loaded alone they would read a run that is not there, so the host boots the game and plays
// the keys of a README input file (inputs/), as a player: the main menu's Start, a ship armed, the
// map's first level; the game's own code loads the scene. The menu shows Endless mode
// only once a run has unlocked it, so for the endless screen the host boots to the menu and presses
// that entry through the menu's view model, then plays the selection's keys.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.ViewModels;
using UnityEngine;
using UnityEngine.Headless;

namespace Host
{
    public static class Runs
    {
        private const int EndlessFrame = 400;

        private static readonly Dictionary<string, Action> Ways = new Dictionary<string, Action>
        {
            { "Levels", () => Level(false) },
            // The level opens it over itself at its start, since the chosen ship unlocks its consumable.
            { "Consumables", () => Level(false) },
            { "MissionRewards", () =>
                {
                    Level(false);
                    Get<MissionController>().CurrentMissions.First().IsCompleted = true;
                    InLevel<LevelStateController>().PlayerKilled();
                }
            },
            // As a level that is not the final boss's ends.
            { "LevelEnd", () => { Level(false); Get<LevelEndViewModel>().LevelEnded(); } },
            // As the final boss's level ends.
            { "RunCompleted", () => { Level(false); Get<LevelEndViewModel>().RunCompleted(); } },
            // The endless screen opens the ship selection over itself; the ship chosen starts the endless level.
            { "EndlessMode", () => Level(true) },
            { "EndlessGameOver", () => { Level(true); InLevel<LevelStateController>().PlayerKilled(); } },
        };

        /// <summary>Leads the game to the scene if it opens only inside a run; false for any other scene.</summary>
        public static bool Lead(string scene)
        {
            Action way;
            if (!Ways.TryGetValue(scene, out way)) return false;
            Player.LoadScene(Program.FirstScene);
            way();
            return true;
        }

        /// <summary>
        /// A run by the keys of inputs/run.txt from the boot, or an endless one by those of
        /// inputs/endless.txt, with the menu's Endless mode pressed at frame EndlessFrame: a ship
        /// armed, and for a run the map's first level.
        /// </summary>
        private static void Level(bool endless)
        {
            var loaded = new List<string>();
            Player.SceneLoaded += loaded.Add;
            var keys = InputEvent.Read(File.ReadAllLines(InputFile(endless ? "endless.txt" : "run.txt")));
            if (endless)
            {
                Program.Run(EndlessFrame, keys.Where(key => key.Frame <= EndlessFrame).ToList());
                Get<MainMenuViewModel>().StartEndlessMode();
                keys = keys.Where(key => key.Frame > EndlessFrame).ToList();
                keys.ForEach(key => key.Frame -= EndlessFrame);
            }
            Program.Run(keys.Last().Frame + 10, keys);
            Player.SceneLoaded -= loaded.Add;
            if (!loaded.Contains("Levels")) throw new InvalidOperationException("The keys did not reach the level.");
        }

        /// <summary>A README input file, in inputs/ at the repository root.</summary>
        public static string InputFile(string name)
        {
            return Path.Combine(Path.GetDirectoryName(Player.StreamingAssetsPath), "inputs", name);
        }

        /// <summary>The game's instance, from the newest live scene context.</summary>
        private static T Get<T>()
        {
            return SceneTable.Roots.OfType<ContextViewBase>().Last(root => root).InjectionBinder.GetInstance<T>();
        }

        /// <summary>The level's instance, from the container the level's context set up.</summary>
        private static T InLevel<T>()
        {
            return InjectionProxyContainer.CurrentContainer.GetInstance<T>();
        }
    }
}
