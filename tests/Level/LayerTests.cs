/*
 * Checks the layer collision matrix and object destruction in hosted level scenes. StartLevel runs
 * 120 idle frames so that enemies are on screen; each test then moves the player's ship or spawns
 * objects onto it and runs a few frames. AnEnemy takes the first mapped ship on the Enemies layer
 * and throws if none has spawned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts.Scenes.Endless;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Host;
using UnityEngine;
using Xunit;

namespace Tests.Level
{
    /// <summary>What meets in a level, by the layer collision matrix the host sets, and the exits of destroyed objects.</summary>
    public class LayerTests : HostedSceneTests
    {
        private SpacecraftMapper StartLevel(string scene)
        {
            Start(scene);
            Program.Run(120, new List<InputEvent>());
            return InjectionProxyContainer.CurrentContainer.GetInstance<SpacecraftMapper>();
        }

        private static Component AnEnemy(SpacecraftMapper ships)
        {
            return ships.Keys.First(ship => ship.gameObject.layer == LayerMask.NameToLayer("Enemies"));
        }

        [Fact]
        public void ADashingShipPassesThroughAnEnemyWithNoDamage()
        {
            var ships = StartLevel("Levels");
            var player = ships.Player;
            var health = player.Spacecraft.Health;

            Program.Run(1, InputEvent.Read(new[] { "1 C down" }));
            // While C is held the ship is on the PlayerDash layer, which must not collide with the
            // enemy the ship is moved onto.
            Assert.Equal(LayerMask.NameToLayer("PlayerDash"), player.gameObject.layer);
            player.transform.position = AnEnemy(ships).transform.position;
            Program.Run(3, InputEvent.Read(new[] { "1 C up" }));

            Assert.Equal(health, player.Spacecraft.Health);
        }

        [Fact]
        public void InEndlessModeADropIsTakenByThePlayersShipOnly()
        {
            var ships = StartLevel("EndlessMode");
            var spawn = InjectionProxyContainer.CurrentContainer.GetInstance<SpawnController>();

            var byEnemy = spawn.SpawnCatchable(CatchableType.Health, AnEnemy(ships).transform.position);
            var byPlayer = spawn.SpawnCatchable(CatchableType.Health, ships.Player.transform.position);
            // After three frames, byEnemy must still hold and byPlayer must not: the drop on the
            // player's ship is taken, while the one on the enemy is left alone.
            Program.Run(3, new List<InputEvent>());

            Assert.True(byEnemy);
            Assert.False(byPlayer);
        }

        [Fact]
        public void AnEnemyShotDestroyedOnThePlayerLogsNoCollisionError()
        {
            var ships = StartLevel("Levels");
            var level = InjectionProxyContainer.CurrentContainer;
            var health = ships.Player.Spacecraft.Health;
            var output = Console.Out;
            var log = new StringWriter();
            // Console output is captured to look for the collision error text, and is restored in
            // finally even if the run throws.
            Console.SetOut(log);
            try
            {
                var weapon = level.GetInstance<WeaponController>().GetNewWeapon("W.A.S.P.");
                // A W.A.S.P. shot is spawned right on the player's ship, tagged as an enemy's,
                // with a bare GameObject as its shooter.
                level.GetInstance<SpawnController>().SpawnWeapon(weapon, ships.Player.transform.position, Quaternion.identity, new GameObject("Shooter"), "Enemy");
                Program.Run(10, new List<InputEvent>());
            }
            finally
            {
                Console.SetOut(output);
            }

            Assert.True(ships.Player.Spacecraft.Health < health);
            Assert.DoesNotContain("didn't find a parent with a View component", log.ToString());
        }
    }
}
