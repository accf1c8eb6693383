using System;
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.Scenes.Levels;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Level;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Controllers
{
    public class LevelPlayTests
    {
        [Fact]
        public void LevelSpawnsThePlayerAndAProjectileHitKillsAnEnemyThatTheWaveCounts()
        {
            var root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "level-" + Guid.NewGuid())).FullName;
            var previousDataDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(root, "data"));
            try
            {
                PlayLevel();
            }
            finally
            {
                Environment.SetEnvironmentVariable("GAME_DATA_DIR", previousDataDir);
                Directory.Delete(root, true);
            }
        }

        private static void PlayLevel()
        {
            Player.Reset();

            var player = new Spacecraft { Name = "Mole", Health = 100, InitialHealth = 100, Slots = new Slots(), Loadout = new Loadout(), Arsenal = new Arsenal() };
            var enemy = new Spacecraft { Name = "BulletMinion", Health = 10, InitialHealth = 10, Slots = new Slots(), Loadout = new Loadout(), Arsenal = new Arsenal(),
                                         EnemyConfiguration = new EnemyConfiguration { Point = new Vector3(4, 0, 0) } };
            LevelController.NextLevelConfiguration = new LevelConfiguration
            {
                PlayerSpacecraft = player,
                LevelDetails = new LevelDetails(),
                WaveConfiguration = new WaveConfiguration
                {
                    LevelDetails = new LevelDetails(),
                    Waves = new List<IFormationSpawner> { new SpawnAllAtOnceFormationSpawner(0, enemy) }
                }
            };

            Player.RegisterScene("Level", () => new GameObject("LevelsContext").AddComponent<LevelsContext>());
            Player.LoadScene("Level");
            Player.RunFrames(5);

            var binder = InjectionProxyContainer.CurrentContainer;
            var mapper = binder.GetInstance<SpacecraftMapper>();
            var waves = binder.GetInstance<WaveController>();

            // The level start spawned the player, and the first wave its enemy.
            Assert.NotNull(mapper.Player);
            Assert.Same(player, mapper.Player.Spacecraft);
            Assert.Equal("Player", mapper.Player.tag);
            var enemyView = mapper.Views[enemy];
            Assert.Equal(1, waves.ShipsOnScreen);

            // Two W.A.S.P. shots (5 damage each) fired by the player onto the enemy.
            var spawner = binder.GetInstance<SpawnController>();
            var weapon = binder.GetInstance<WeaponController>().GetNewWeapon("W.A.S.P.");
            Shoot(spawner, weapon, mapper.Player.gameObject, enemyView.transform.position);
            Assert.Equal(5f, enemy.Health);
            Assert.True(waves.SpacecraftIsAlive(enemy));

            Shoot(spawner, weapon, mapper.Player.gameObject, enemyView.transform.position);
            Assert.True(enemy.Health <= 0f);
            Assert.False(waves.SpacecraftIsAlive(enemy));
            Assert.Equal(0, waves.ShipsOnScreen);
            // The destroyed ship explodes: its collider is off, so it takes no more hits.
            Assert.False(enemyView.GetComponent<Collider2D>().enabled);
        }

        private static void Shoot(SpawnController spawner, Weapon weapon, GameObject source, Vector3 at)
        {
            var projectile = spawner.SpawnWeapon(Weapon.Clone(weapon), at, Quaternion.identity, source, "Player");
            // The projectile prefab's collider is a trigger; prefab data is not written here.
            projectile.GetComponent<Collider2D>().isTrigger = true;
            Player.RunFrames(3);
        }
    }
}
