/*
 * Runs the real level scene end to end. Each test queues a LevelConfiguration with the player ship
 * and one wave holding one enemy, loads LevelsContext, runs five frames and then reaches the
 * game's controllers through the container's binder. xUnit builds a new instance for each test, so
 * every test gets its own ships and its own temporary GAME_DATA_DIR. Dispose clears the static
 * queued configuration, resets the headless Player and restores the variable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts.Scenes.Components.Elements;
using Assets.Scripts.Scenes.Levels;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Model;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Consumables;
using Assets.Scripts.System.Level;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Controllers
{
    public class LevelPlayTests : IDisposable
    {
        /// <summary>
        /// A new folder per instance; the game data directory is its data subfolder, and Dispose
        /// deletes the whole tree.
        /// </summary>
        private readonly string _root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "level-" + Guid.NewGuid())).FullName;
        /// <summary>
        /// Kept for Dispose. If it was null, setting it back removes the variable again.
        /// </summary>
        private readonly string _previousDataDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");

        /// <summary>
        /// A new ship for each test, with empty slots and arsenal, so weapons added by one test
        /// never reach another.
        /// </summary>
        private readonly Spacecraft _player = new Spacecraft { Name = "Mole", Health = 100, InitialHealth = 100, Slots = new Slots(), Loadout = new Loadout(), Arsenal = new Arsenal() };

        /// <summary>
        /// Its 10 health means two W.A.S.P. shots of 5 damage each bring it to 0.
        /// </summary>
        private readonly Spacecraft _enemy = new Spacecraft
        {
            Name = "BulletMinion", Health = 10, InitialHealth = 10, Slots = new Slots(), Loadout = new Loadout(), Arsenal = new Arsenal(),
            EnemyConfiguration = new EnemyConfiguration { Point = new Vector3(4, 0, 0) }
        };

        public LevelPlayTests()
        {
            // Set before any scene loads, so everything the level reads or writes lands under
            // _root.
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(_root, "data"));
            Player.Reset();
        }

        public void Dispose()
        {
            // The queued configuration is static: later levels must not start this one.
            LevelController.NextLevelConfiguration = null;
            Player.Reset();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _previousDataDir);
            Directory.Delete(_root, true);
        }

        /// <summary>
        /// Starts the level scene with the player and one wave holding the enemy.
        /// </summary>
        private IInjectionBinder StartLevel()
        {
            // Static, so it is read by the level that loads next; Dispose nulls it.
            LevelController.NextLevelConfiguration = new LevelConfiguration
            {
                PlayerSpacecraft = _player,
                LevelDetails = new LevelDetails(),
                WaveConfiguration = new WaveConfiguration
                {
                    LevelDetails = new LevelDetails(),
                    Waves = new List<IFormationSpawner> { new SpawnAllAtOnceFormationSpawner(0, _enemy) }
                }
            };
            Player.RegisterScene("Level", () => new GameObject("LevelsContext").AddComponent<LevelsContext>());
            Player.LoadScene("Level");
            // The assertions that follow expect the player and the first wave's enemy to exist
            // after these five frames.
            Player.RunFrames(5);
            // The binder of the context that just started; tests resolve controllers from it.
            return InjectionProxyContainer.CurrentContainer;
        }

        [Fact]
        public void LevelSpawnsThePlayerAndAProjectileHitKillsAnEnemyThatTheWaveCounts()
        {
            var binder = StartLevel();
            var mapper = binder.GetInstance<SpacecraftMapper>();
            var waves = binder.GetInstance<WaveController>();

            // The level start spawned the player, and the first wave its enemy.
            Assert.NotNull(mapper.Player);
            Assert.Same(_player, mapper.Player.Spacecraft);
            Assert.Equal("Player", mapper.Player.tag);
            // The enemy's view is looked up by its Spacecraft model, the same instance passed in
            // the wave.
            var enemyView = mapper.Views[_enemy];
            Assert.Equal(1, waves.ShipsOnScreen);

            // Two W.A.S.P. shots (5 damage each) fired by the player onto the enemy.
            var spawner = binder.GetInstance<SpawnController>();
            // A weapon built by name by the controller; Shoot clones it for each shot.
            var weapon = binder.GetInstance<WeaponController>().GetNewWeapon("W.A.S.P.");
            Shoot(spawner, weapon, mapper.Player.gameObject, enemyView.transform.position);
            // 10 minus one hit of 5.
            Assert.Equal(5f, _enemy.Health);
            Assert.True(waves.SpacecraftIsAlive(_enemy));

            Shoot(spawner, weapon, mapper.Player.gameObject, enemyView.transform.position);
            // The second hit takes it to 0 or below, and the wave then counts it dead and off
            // screen.
            Assert.True(_enemy.Health <= 0f);
            Assert.False(waves.SpacecraftIsAlive(_enemy));
            Assert.Equal(0, waves.ShipsOnScreen);
            // The destroyed ship explodes: its collider is off, so it takes no more hits.
            Assert.False(enemyView.GetComponent<Collider2D>().enabled);
        }

        [Fact]
        public void HoldingFireMakesThePlayerShipFireItsWeapons()
        {
            // The slot and weapon are added before StartLevel, so the ship spawns already armed.
            _player.Slots.Add(new Slot());
            _player.Arsenal.Add(new WeaponSlot { Slot = _player.Slots[0], Weapon = new Weapon { Name = "W.A.S.P.", Type = WeaponType.Cannon, FireRate = 4, Projectile = new Projectile { Name = "Cannon", Damage = 5, Speed = 12, Lifetime = 2 } } });
            var weapon = _player.Arsenal[0].Weapon;
            var ship = StartLevel().GetInstance<SpacecraftMapper>().Player;
            // No shot has been fired yet.
            Assert.Equal(0f, weapon.NextFireTime);

            Player.SetKey(KeyCode.X, true);
            // Three frames with X held give the ship time to fire once.
            Player.RunFrames(3);

            // The projectile was spawned and the weapon now waits for its fire rate.
            Assert.True(weapon.NextFireTime > Time.time);
            // The shot flies at its projectile's speed, and is gone once it has left the screen.
            var shot = ship.GetComponentInChildren<CannonView>();
            // The shot is found under the ship's hierarchy; its speed is compared to 12 to three
            // decimal places.
            Assert.Equal(12f, shot.GetComponent<Rigidbody2D>().velocity.magnitude, 3);
            Player.SetKey(KeyCode.X, false);
            Player.RunFrames(120);
            // Uses Unity's Object bool conversion, which is false once the object is destroyed.
            Assert.False(shot);
        }

        [Fact]
        public void AConsumableChargeShieldsThePlayerOnceUntilKillPointsEarnAnother()
        {
            var binder = StartLevel();
            var consumables = binder.GetInstance<ConsumableController>();
            // The level's own shield consumable. Clearing and unlocking once leaves exactly one
            // charge.
            var shield = consumables.Consumables.OfType<SpacecraftShieldConsumable>().First();
            consumables.ClearUnlockedConsumables();
            consumables.Unlock(shield);

            // The one charge is spent on a shield around the player; with none left it is refused.
            Assert.True(consumables.Activate(shield));
            Assert.NotNull(binder.GetInstance<SpacecraftMapper>().Player.GetComponentInChildren<ShieldView>());
            // Deactivating first means the next refusal comes from the missing charge and not from
            // the shield still being active.
            shield.Deactivate();
            Assert.False(consumables.Activate(shield));

            // Kill points buy a new charge once they reach the consumable's price.
            consumables.IncrementConsumablesPoints(shield.PointsToIncrease);
            // The points equal the price, so one charge is bought and the points fall back to 0.
            consumables.CheckForCountIncrement();
            Assert.Equal(1, shield.ActiveCount);
            Assert.Equal(0f, shield.CurrentPoints);
        }

        [Fact]
        public void AfterADashTheShipSteersAgain()
        {
            var ship = StartLevel().GetInstance<SpacecraftMapper>().Player;
            // The controller whose IsDashing the test watches.
            var controller = InjectionProxyContainer.CurrentContainer.GetInstance<PlayerController>();

            Player.SetKey(KeyCode.C, true);
            // C is held for two frames to start the dash.
            Player.RunFrames(2);
            Player.SetKey(KeyCode.C, false);
            // The dash shows the ship's trail while it lasts.
            var trail = ship.GetComponentInChildren<TrailRenderer>();
            Assert.True(controller.IsDashing);
            Assert.True(trail.enabled);
            // Sixty frames are enough for the dash to end and its trail to switch off.
            Player.RunFrames(60);
            Assert.False(controller.IsDashing);
            Assert.False(trail.enabled);

            // With the dash over, holding Up for ten frames must raise the ship.
            var before = ship.transform.position.y;
            Player.SetKey(KeyCode.UpArrow, true);
            Player.RunFrames(10);
            Assert.True(ship.transform.position.y > before);
        }

        /// <summary>
        /// Spawns a copy of the weapon right at the target, with the player ship as source and
        /// "Player" as the last argument. The three frames let it hit and apply damage before the
        /// caller asserts.
        /// </summary>
        private static void Shoot(SpawnController spawner, Weapon weapon, GameObject source, Vector3 at)
        {
            spawner.SpawnWeapon(Weapon.Clone(weapon), at, Quaternion.identity, source, "Player");
            Player.RunFrames(3);
        }
    }
}
