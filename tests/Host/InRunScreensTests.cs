using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Components.LevelEnd.Views;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Features.Perks.Objects;
using Assets.Scripts.System.Modules.Drone;
using Assets.Scripts.System.Models.Levels;
using Host;
using UnityEngine;
using Xunit;

namespace Tests.Host
{
    /// <summary>The screens a run opens over a level or at its end, driven by keys through the host.</summary>
    public partial class StartTests
    {
        private static void Press(string key, int frames = 30)
        {
            Program.Run(1, InputEvent.Read(new[] { "1 " + key + " down" }));
            Program.Run(frames, InputEvent.Read(new[] { "1 " + key + " up" }));
        }

        [Fact]
        public void EscapePausesTheLevelResumeLetsGameTimeRunAgain()
        {
            Start("Levels");
            Program.Run(60, new List<InputEvent>());

            Press("Escape");
            Assert.Equal(0f, Time.timeScale);
            var paused = Time.time;
            // The first entry, resume, holds the focus.
            Press("Return");
            Assert.Equal(new[] { "+PauseMenu", "-PauseMenu" }, SceneChanges);
            Assert.Equal(LevelState.Resume, InjectionProxyContainer.CurrentContainer.GetInstance<LevelStateController>().CurrentState);
            Assert.True(Time.time > paused);
        }

        [Fact]
        public void APerkPickedByKeysAtTheLevelsEndIsActiveBackOnTheMap()
        {
            Start("Levels");
            var level = InjectionProxyContainer.CurrentContainer;
            // Firing, with the ship moved down out of the enemies' path, clears the level's waves.
            Program.Run(100, InputEvent.Read(new[] { "1 X down", "1 DownArrow down", "100 DownArrow up" }));
            for (var frame = 0; !SceneChanges.Contains("+LevelEnd"); frame++)
            {
                Assert.True(frame < 4000, "The level did not end.");
                Program.Run(1, new List<InputEvent>());
            }
            Program.Run(30, InputEvent.Read(new[] { "1 X up" }));
            var offered = global::Host.SceneTable.Roots.OfType<PerkSelectionView>().Last().PerkList.Items.Cast<IPerk>().ToList();

            Press("DownArrow");
            Press("Return");

            Assert.Equal("+Nightmare", SceneChanges.Last());
            var perks = level.GetInstance<PerkController>();
            Assert.Same(offered[1], perks.ActivePerks.Last());
        }

        [Fact]
        public void ThePerkDronesAreSpawnedAtTheLevelsStartArmedWithTheirCatalogueWeapons()
        {
            Start("Levels");
            var level = InjectionProxyContainer.CurrentContainer;
            Program.Run(10, new List<InputEvent>());
            var perks = level.GetInstance<PerkController>();
            perks.ActivatePerk(typeof(FlamethrowerDronePerk));
            perks.ActivatePerk(typeof(VomitDronePerk));

            // As at a level's start, the active perks are activated on the player's ship; its drone
            // module spawns their drones as it starts.
            perks.ActivatePerks();
            Program.Run(1, new List<InputEvent>());

            var drones = level.GetInstance<SpacecraftMapper>().Player.GetComponent<DroneModule>().ViewList;
            Assert.Equal(new[] { "Flamethrower", "Vomit" }, drones.Select(d => d.Spacecraft.Loadout.Single().Name));
            Assert.All(drones, d => Assert.True(d.gameObject.activeInHierarchy));
        }
    }
}
