// The scenes that the game opens only inside a run: the level, the consumables screen it opens over
// itself, the screens a level ends in, and the endless screen, which opens the ship selection over
// itself. Loaded alone they would read a run that is not there, so the host boots the game and makes
// the player's choices through the menus' view models (the ship selection and run map views that call
// them are not in the first commit); the game's own code then loads the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Components.Ui;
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
        /// From the main menu: a new run (or an endless one), the first playable ship armed with the
        /// cheapest weapon, and for a run the map's first level.
        /// </summary>
        private static void Level(bool endless)
        {
            var menu = Get<MainMenuViewModel>();
            if (endless) menu.StartEndlessMode(); else menu.StartGame();
            Frames(2);
            var map = Get<LevelManagerViewModel>();
            if (!endless)
            {
                map.Initialize();
                Frames(2);
                // The map view draws the run's rings, which give each level its scenery.
                var controller = map.LevelController;
                Root<GraphBackgroundController>().Initialize(controller.Map, controller.NrOfBosses);
            }
            Frames(2);
            var selection = Get<SelectionViewModel>();
            selection.Initialize();
            selection.SpacecraftSelected(selection.AvailableSpacecrafts.First());
            // Each slot takes the cheapest weapon on offer while the ship's RAM lasts.
            foreach (var slot in selection.WeaponSlots.ToList())
            {
                selection.SelectedSlot = slot;
                selection.InstallWeapon(selection.AvailableWeapons.First(weapon => weapon != selection.EmptySlot));
            }
            selection.SelectionComplete();
            Frames(2);
            if (!endless) map.StartLevel(map.LevelController.Map.FirstPoint);
            Frames(10);
        }

        /// <summary>The game's own instance, from the newest live scene context.</summary>
        private static T Get<T>()
        {
            return Root<ContextViewBase>().InjectionBinder.GetInstance<T>();
        }

        /// <summary>The newest live root of the type in the scenes loaded.</summary>
        private static T Root<T>() where T : Component
        {
            return SceneTable.Roots.OfType<T>().Last(root => root);
        }

        /// <summary>The level's instance, from the container the level's context set up.</summary>
        private static T InLevel<T>()
        {
            return InjectionProxyContainer.CurrentContainer.GetInstance<T>();
        }

        private static void Frames(int count)
        {
            for (var i = 0; i < count; i++) Player.Step();
        }
    }
}
