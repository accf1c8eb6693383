/*
 * Checks which way ships and shots face in a hosted Levels scene that Program.Run advances frame
 * by frame. StartLevel starts the scene, runs sixty idle frames and returns the level's injection
 * container. The tests take the spawn controller, the spacecraft mapper and the wave generator
 * from that container. The laser turret tests build the turret through its real formation, spawn
 * it, and then watch its weapons module view over hundreds of frames.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Level;
using Assets.Scripts.System.Level.FormationFactories.Objects.L3;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Modules.Weapons;
using Host;
using strange.extensions.injector.api;
using UnityEngine;
using Xunit;

namespace Tests.Level
{
    /// <summary>
    /// Ships in a level face the way the game turns them: the player's to the right, enemies by their
    /// RotationDegrees, turrets armed and turned by their turret data.
    /// </summary>
    public class FacingTests : HostedSceneTests
    {
        private IInjectionBinder StartLevel()
        {
            Start("Levels");
            Program.Run(60, new List<InputEvent>());
            return InjectionProxyContainer.CurrentContainer;
        }

        [Fact]
        public void AnEnemySpawnsTurnedByItsRotationDegrees()
        {
            var level = StartLevel();
            var mole = level.GetInstance<SpacecraftController>().GetNewSpacecraft("Mole");
            // A fresh Mole serves as the enemy; only its enemy configuration is changed before it
            // is spawned.
            mole.EnemyConfiguration.RotationDegrees = 90;
            mole.EnemyConfiguration.Point = new Vector3(5, 0);

            var view = level.GetInstance<SpawnController>().SpawnEnemy(mole);

            // A ship fires along its up; turned 90 degrees, it fires left, toward the player.
            Assert.True(view.transform.up.x < -0.99f);
        }

        [Fact]
        public void ThePlayersShotTravelsToTheRight()
        {
            var level = StartLevel();
            // Pressing X on frame 1 fires, and the last ProjectileView under the player's ship is
            // taken as the shot just fired.
            Program.Run(10, new List<InputEvent> { new InputEvent { Frame = 1, Name = "X", Down = true } });
            var shot = level.GetInstance<SpacecraftMapper>().Player.GetComponentsInChildren<ProjectileView>().Last();
            var from = shot.transform.position;

            Program.Run(5, new List<InputEvent>());

            var moved = shot.transform.position - from;
            // A shot that moves more than five times as far along x as along y is flying nearly
            // straight to the right.
            Assert.True(moved.x > 5 * Mathf.Abs(moved.y));
        }

        /// <summary>The laser turret that flies in along the middle, aiming at the player's ship, made as its formation makes it.</summary>
        private static Transform SpawnLaserTurret(IInjectionBinder level, out string laser)
        {
            var mapper = level.GetInstance<SpacecraftMapper>();
            var player = mapper[mapper.Player];
            // The ship's health is raised so that the turret's laser cannot destroy it during the
            // long runs that follow.
            player.MaxHealth = player.Health = 1e6f;
            var formation = level.GetInstance<WaveGenerator>().Formations.OfType<AimingLaserTurretOnCenterRight>().Single();
            // The turret is built at difficulty 3 with a formation level interval of 3 to 4;
            // Single fails if the formation makes anything other than one ship.
            var turret = formation.Create(new LevelGenerationOptions(new LevelDetails { Difficulty = 3, LevelType = LevelType.Regular })
            {
                PlayerSpacecraft = player,
                FormationLevelInterval = new Interval(3, 4)
            }).GetSpacecrafts().Single();
            laser = turret.EnemyConfiguration.Turret.TurretWeapons.Single().WeaponName;
            // The returned transform belongs to the EnemyWeaponsModuleView, so callers can read
            // the direction the turret's weapons face and find its projectiles under it.
            return level.GetInstance<SpawnController>().SpawnEnemy(turret).GetComponentInChildren<EnemyWeaponsModuleView>().transform;
        }

        [Fact]
        public void ALaserTurretFiresItsTurretWeaponAndTurnsTowardThePlayer()
        {
            var level = StartLevel();
            var mapper = level.GetInstance<SpacecraftMapper>();
            // The ship is placed off the middle at (0, -4), so aiming at it takes a real turn.
            mapper.Player.transform.position = new Vector3(0, -4);
            string laser;
            var head = SpawnLaserTurret(level, out laser);

            var fired = new HashSet<string>();
            for (var frame = 0; frame < 600; frame++)
            {
                Program.Run(1, new List<InputEvent>());
                // Every projectile name seen under the head across 600 frames is collected, so any
                // other weapon firing even once would show up.
                fired.UnionWith(head.GetComponentsInChildren<ProjectileView>().Select(shot => shot.Weapon.Name));
            }

            Assert.Equal(new[] { laser }, fired);
            // The head's up, its firing direction, must point within 5 degrees of the ship.
            Assert.True(Vector2.Angle(head.up, mapper.Player.transform.position - head.position) < 5f);
        }

        [Fact]
        public void ALaserTurretsSingleVolleyStaysOnUntilItReachesAndHurtsTheShipInItsLine()
        {
            var level = StartLevel();
            var mapper = level.GetInstance<SpacecraftMapper>();
            var ship = mapper.Player.transform;
            ship.position = new Vector3(0, -4);
            string laser;
            var head = SpawnLaserTurret(level, out laser);
            // The turret flies in and stops on the screen, turned toward the ship; then its next volley.
            for (var frame = 0; frame < 900 && (head.position.x > 7f || head.GetComponentInChildren<LaserProjectileView>()); frame++)
            {
                Program.Run(1, new List<InputEvent>());
            }
            // This loop waits up to 300 frames for the next laser to appear, so the measurement
            // starts on a volley's first frame.
            for (var frame = 0; frame < 300 && !head.GetComponentInChildren<LaserProjectileView>(); frame++)
            {
                Program.Run(1, new List<InputEvent>());
            }
            var health = mapper.Player.Spacecraft.Health;

            // The volley lasts a period of the laser's fire rate, a second: it grows until it meets the ship.
            var frames = 0;
            var reach = float.PositiveInfinity;
            for (; frames < 120 && head.GetComponentInChildren<LaserProjectileView>(); frames++)
            {
                // The closest the laser's Laser_end child comes to the ship during the volley is
                // kept.
                reach = Mathf.Min(reach, Vector2.Distance(head.GetComponentInChildren<LaserProjectileView>().transform.Find("Laser_end").position, ship.position));
                Program.Run(1, new List<InputEvent>());
            }

            // The range allows a few frames either side of the one-second volley.
            Assert.InRange(frames, 55, 65);
            Assert.True(reach < 1.5f);
            Assert.True(mapper.Player.Spacecraft.Health < health);
        }
    }
}
