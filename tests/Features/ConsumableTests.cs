/*
 * Exercises ConsumableController with a bullet-time consumable. Activation halves the time scale
 * and raises the ship's speed by 20%; a second activation is refused while it runs. After its
 * time, the scale and speed return, and the last charge can be used.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Consumables;
using Assets.Scripts.System.Features.Consumables.Generic;
using Assets.Scripts.System.Models.Spacecraft;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Features
{
    public class ConsumableTests
    {
        /// <summary>
        /// Two seconds at half time scale, 20% more speed: the game's bullet time with its values.
        /// </summary>
        private class BulletTime : BulletTimeConsumableBase
        {
            public BulletTime() : base(2f, 0.5f, 0.2f)
            {
            }
        }

        [Fact]
        public void ConsumableIsRefusedWhileActiveAndUsableAfterItsTime()
        {
            using (new GameData())
            {
                var ship = new Spacecraft {Name = "Mole", Speed = 5, InitialSpeed = 5};
                var bulletTime = new BulletTime();
                var controller = new ConsumableController {Consumables = new List<IConsumable> {bulletTime}};
                // Configure hands the consumable the ship whose speed it changes; it must come
                // before activation.
                controller.Configure(new SpacecraftFeatureConfig(ship, new GameObject("player")));
                controller.Unlock(bulletTime);
                // Each Unlock adds a charge, so there are two: one is spent at each successful
                // Activate, leaving 1 and then 0.
                controller.Unlock(bulletTime);

                Assert.True(controller.Activate(bulletTime));
                Assert.Equal(0.5f, Time.timeScale);
                // 5 plus 20% is 6.
                Assert.Equal(6f, ship.Speed, 3);
                Assert.False(controller.Activate(bulletTime));
                Assert.Equal(1, bulletTime.ActiveCount);

                Player.RunFrames(60);
                // After 60 frames the effect is still running.
                Assert.False(bulletTime.CanActivate);

                // Two real seconds, one of game time at half scale.
                Player.RunFrames(70);
                Assert.True(bulletTime.CanActivate);
                Assert.Equal(1f, Time.timeScale);
                Assert.Equal(5f, ship.Speed, 3);
                Assert.True(controller.Activate(bulletTime));
                // The second charge is spent, so none remain.
                Assert.Equal(0, bulletTime.ActiveCount);
            }
        }
    }
}
