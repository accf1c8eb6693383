/*
 * Checks that opening the Steam overlay pauses a running level. The test hands a level
 * configuration to LevelController through its static NextLevelConfiguration and loads a
 * LevelsContext scene that builds the level from it. Once the level is running, it opens the
 * overlay and expects the level's state controller to be in Pause. Each test points GAME_DATA_DIR
 * at its own temporary folder and restores the old value on disposal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.Scenes.Levels;
using Assets.Scripts.Scenes.Levels.LevelComponents;
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Model;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Level;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Steamworks;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Integration
{
    public class SteamOverlayTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own new folder, so saved data from one run never meets
        /// another.
        /// </summary>
        private readonly string _root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "overlay-" + Guid.NewGuid())).FullName;
        private readonly string _previousDataDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");

        public SteamOverlayTests()
        {
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(_root, "data"));
            Player.Reset();
        }

        public void Dispose()
        {
            // NextLevelConfiguration is static, so it is cleared here; otherwise the next level
            // loaded in the same process would reuse this one.
            LevelController.NextLevelConfiguration = null;
            Player.Reset();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _previousDataDir);
            Directory.Delete(_root, true);
        }

        [Fact]
        public void OpeningTheSteamOverlayPausesAPlayingLevel()
        {
            // The SteamManager is created before the level scene loads, so Steam is already
            // running when the level starts.
            new GameObject("SteamManager").AddComponent<SteamManager>();
            var enemy = new Spacecraft
            {
                Name = "BulletMinion", Health = 10, InitialHealth = 10, Slots = new Slots(), Loadout = new Loadout(), Arsenal = new Arsenal(),
                EnemyConfiguration = new EnemyConfiguration {Point = new Vector3(4, 0, 0)}
            };
            LevelController.NextLevelConfiguration = new LevelConfiguration
            {
                PlayerSpacecraft = new Spacecraft {Name = "Mole", Health = 100, InitialHealth = 100, Slots = new Slots(), Loadout = new Loadout(), Arsenal = new Arsenal()},
                LevelDetails = new LevelDetails(),
                // The level's components hold the overlay one, as the main data context collects it.
                Components = new List<ILevelComponent> {new SteamOverlayActivatedComponent {LevelStateController = new InjectionProxy<LevelStateController>()}},
                WaveConfiguration = new WaveConfiguration
                {
                    LevelDetails = new LevelDetails(),
                    Waves = new List<IFormationSpawner> {new SpawnAllAtOnceFormationSpawner(0, enemy)}
                }
            };
            Player.RegisterScene("Level", () => new GameObject("LevelsContext").AddComponent<LevelsContext>());
            Player.LoadScene("Level");
            // Five frames let the level start and its wave spawn before the state is checked.
            Player.RunFrames(5);
            var level = InjectionProxyContainer.CurrentContainer.GetInstance<LevelStateController>();
            // The level must not already be paused, so that the later Pause can only come from the
            // overlay.
            Assert.NotEqual(LevelState.Pause, level.CurrentState);

            SteamFriends.ActivateGameOverlayToWebPage("https://links.example/store");
            // Two frames give the overlay-activated callback time to reach the component and the
            // state controller.
            Player.RunFrames(2);

            Assert.Equal(LevelState.Pause, level.CurrentState);
        }
    }
}
