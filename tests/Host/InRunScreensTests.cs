/*
 * Drives whole runs through the host by key scripts: pausing and resuming, turning the option
 * pages, finishing a level and picking a perk, plus perks that take effect inside a running level.
 * Press feeds a one-frame key-down script and then a release script, and the resulting scene loads
 * and unloads are read from SceneChanges. StartLevelWithPerks starts the Levels scene, activates
 * the given perk types on its PerkController as a level start does, and returns the level's
 * injection binder, so later asserts can resolve its controllers.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Components.LevelEnd.Views;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.Scenes.Levels.Views.FX;
using Assets.Scripts.Scenes.Options.Views;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Features.Perks.Objects;
using Assets.Scripts.System.Modules.Drone;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Resources;
using Host;
using UnityEngine;
using strange.extensions.injector.api;
using Xunit;

namespace Tests.Host
{
    /// <summary>The screens a run opens over a level or at its end, driven by keys through the host.</summary>
    public partial class StartTests
    {
        private static void Press(string key, int frames = 30)
        {
            // The key is held for a single frame and then released for the given number of frames,
            // so the screen has time to react before the next press.
            Program.Run(1, InputEvent.Read(new[] { "1 " + key + " down" }));
            Program.Run(frames, InputEvent.Read(new[] { "1 " + key + " up" }));
        }

        [Fact]
        public void EscapePausesTheLevelResumeLetsGameTimeRunAgain()
        {
            Start("Levels");
            // Sixty idle frames let the level finish starting before Escape is pressed.
            Program.Run(60, new List<InputEvent>());

            Press("Escape");
            // Pausing stops game time, so Time.time is recorded here to show that it moves again
            // after resuming.
            Assert.Equal(0f, Time.timeScale);
            var paused = Time.time;
            // The first entry, resume, holds the focus.
            Press("Return");
            // SceneChanges records each scene load with a plus sign and each unload with a minus
            // sign. Here the pause menu opened and closed, and nothing else changed.
            Assert.Equal(new[] { "+PauseMenu", "-PauseMenu" }, SceneChanges);
            Assert.Equal(LevelState.Resume, InjectionProxyContainer.CurrentContainer.GetInstance<LevelStateController>().CurrentState);
            Assert.True(Time.time > paused);
        }

        [Fact]
        public void OptionsOpenedFromThePauseMenuTurnTheirPagesByKeysWithoutTheGameDataPage()
        {
            Start("Levels");
            Program.Run(60, new List<InputEvent>());
            Press("Escape");
            // Two downward presses move the focus from resume to the third entry, which opens the
            // options.
            Press("DownArrow");
            Press("DownArrow");
            Press("Return");
            var options = global::Host.SceneTable.Roots.OfType<OptionsView>().Last();

            Assert.False(options.GameDataPage.gameObject.activeSelf);
            // The game data page is hidden and left out of the page list, so only the audio and
            // controls pages take turns.
            Assert.Equal(new object[] { options.AudioPage, options.ControlsPage }, options.Pages.Items);
            Press("RightArrow");
            // One press to the right moves the selection from the audio page to the controls page.
            Assert.Same(options.ControlsPage, options.Pages.SelectedItem);
        }

        [Fact]
        public void APerkPickedByKeysAtTheLevelsEndIsActiveBackOnTheMap()
        {
            Start("Levels");
            // The level's container is kept, so its controllers can still be read after the
            // level-end and map scenes have loaded.
            var level = InjectionProxyContainer.CurrentContainer;
            // Firing at what comes from the right, with a ship that outlives their ramming, clears the level's waves.
            var mapper = level.GetInstance<SpacecraftMapper>();
            // A health of one million keeps the ship alive through every ram of the whole level.
            mapper[mapper.Player].MaxHealth = mapper[mapper.Player].Health = 1e6f;
            Program.Run(100, InputEvent.Read(new[] { "1 X down" }));
            // Steps one frame at a time until the level-end scene loads, and gives up after 4000
            // frames.
            for (var frame = 0; !SceneChanges.Contains("+LevelEnd"); frame++)
            {
                Assert.True(frame < 4000, "The level did not end.");
                Program.Run(1, new List<InputEvent>());
            }
            // Releases the fire key and waits 30 frames before reading what the perk selection
            // view offers.
            Program.Run(30, InputEvent.Read(new[] { "1 X up" }));
            var offered = global::Host.SceneTable.Roots.OfType<PerkSelectionView>().Last().PerkList.Items.Cast<IPerk>().ToList();

            // One downward press moves the focus to the second offer, so the perk picked is
            // offered[1].
            Press("DownArrow");
            Press("Return");

            Assert.Equal("+Nightmare", SceneChanges.Last());
            var perks = level.GetInstance<PerkController>();
            // The pick is the last perk activated on the level's PerkController.
            Assert.Same(offered[1], perks.ActivePerks.Last());
        }

        /// <summary>
        /// Starts a level, then activates the perks on its player's ship as a level's start does.
        /// </summary>
        private IInjectionBinder StartLevelWithPerks(params System.Type[] perkTypes)
        {
            Start("Levels");
            var level = InjectionProxyContainer.CurrentContainer;
            // Ten frames let the level set up its player and controllers before any perk is
            // activated.
            Program.Run(10, new List<InputEvent>());
            var perks = level.GetInstance<PerkController>();
            // Activates by type, and ActivatePerks then applies them all. With no types given,
            // only the level start is done.
            foreach (var type in perkTypes) perks.ActivatePerk(type);
            perks.ActivatePerks();
            Program.Run(1, new List<InputEvent>());
            return level;
        }

        [Fact]
        public void ThePerkDronesAreSpawnedAtTheLevelsStartArmedWithTheirCatalogueWeapons()
        {
            var level = StartLevelWithPerks(typeof(FlamethrowerDronePerk), typeof(VomitDronePerk));

            // The player's drone module spawns the drones as it starts.
            var drones = level.GetInstance<SpacecraftMapper>().Player.GetComponent<DroneModule>().ViewList;
            // The drones appear in the same order as the perk types given, each with its single
            // catalogue weapon.
            Assert.Equal(new[] { "Flamethrower", "Vomit" }, drones.Select(d => d.Spacecraft.Loadout.Single().Name));
            Assert.All(drones, d => Assert.True(d.gameObject.activeInHierarchy));
        }

        [Fact]
        public void EveryPerkAndConsumableThatTheChoiceOrStellarNetShowsHasItsNameInTheStringsTable()
        {
            var level = StartLevelWithPerks();
            // Gathers every perk and every consumable into one sequence of features.
            var features = level.GetInstance<PerkController>().Perks.Cast<IFeature>().Concat(level.GetInstance<ConsumableController>().Consumables);

            // A feature whose looked-up name equals its Id counts as missing from the strings
            // table.
            Assert.All(features, feature => Assert.NotEqual(feature.Id, ResourceHelper.GetName(feature)));
        }

        [Fact]
        public void TheEnlargePerkGrowsThePlayersShipAndTheShrinkPerkTakenInTheLevelShrinksIt()
        {
            var level = StartLevelWithPerks(typeof(EnlargeSpacecraftPerk));
            var ship = level.GetInstance<SpacecraftMapper>().Player.transform;
            // The perks scale the ship in its ScaleTime, half a second (31 frames).
            Program.Run(35, new List<InputEvent>());
            // The enlarge perk takes the ship's scale from 1 to 1.2.
            Assert.Equal(1.2f, ship.localScale.x, 3);

            // A perk taken during the level starts the ship's scaling again, from where it stands.
            var perks = level.GetInstance<PerkController>();
            perks.ActivatePerk(typeof(ShrinkSpacecraftPerk));
            perks.ActivatePerks();
            Program.Run(35, new List<InputEvent>());
            // The shrink perk brings the scale from 1.2 back to 1.
            Assert.Equal(1f, ship.localScale.x, 3);
        }

        [Fact]
        public void WithProjectileMissAtFullChanceAnEnemyShotMissesThePlayerAndItsLuckIconShows()
        {
            // Each stacked count adds 8% to the chance: 13 make every hit lucky.
            var level = StartLevelWithPerks(Enumerable.Repeat(typeof(ProjectileMissPerk), 13).ToArray());
            var player = level.GetInstance<SpacecraftMapper>().Player;
            var health = player.Spacecraft.Health;

            var weapon = level.GetInstance<WeaponController>().GetNewWeapon("W.A.S.P.");
            // The enemy-tagged weapon is spawned right at the player's position, so its shot meets
            // the ship at once.
            level.GetInstance<SpawnController>().SpawnWeapon(weapon, player.transform.position, Quaternion.identity, new GameObject("Shooter"), "Enemy");
            Program.Run(3, new List<InputEvent>());

            // The health is unchanged and a luck icon sits under the ship, which shows the hit was
            // turned into a miss.
            Assert.Equal(health, player.Spacecraft.Health);
            Assert.NotNull(player.GetComponentInChildren<LuckIconView>());
        }
    }
}
