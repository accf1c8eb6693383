// The scenes that the game opens only inside a run: the level, the consumables screen it opens over
// itself, the screens a level ends in, and the endless screen, which opens the ship selection over
// itself. Loaded alone they would read a run that is not there, so the host boots the game and plays
// the keys of a README input file (inputs/), as a player: the ship selection and the run map choose
// by keys, and the game's own code loads the scene. The main menu answers no key yet, so its Start
// (or Endless mode) is pressed through the menu's view model.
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
            var loaded = new List<string>();
            Player.SceneLoaded += loaded.Add;
            Player.LoadScene(Program.FirstScene);
            for (var frame = 0; !loaded.Contains("MainMenu"); frame++)
            {
                if (frame == 3600) throw new InvalidOperationException("The boot did not reach the main menu.");
                Player.Step();
            }
            Player.SceneLoaded -= loaded.Add;
            way();
            return true;
        }

        /// <summary>
        /// From the main menu: a new run (or an endless one), then the input file's keys: the second
        /// ship, armed, and for a run the map's first level.
        /// </summary>
        private static void Level(bool endless)
        {
            var loaded = new List<string>();
            Player.SceneLoaded += loaded.Add;
            var menu = Get<MainMenuViewModel>();
            if (endless) menu.StartEndlessMode(); else menu.StartGame();
            var keys = InputEvent.Read(File.ReadAllLines(InputFile(endless ? "endless.txt" : "level.txt")));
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
