/*
 * Exercises the perk system through PerkController. The tests cover stats perks that change a
 * Spacecraft and undo the change on removal, a full-health bonus applied per level, stacking
 * one-time perks, dependants unlocked in the level offers, a random change that must not hang, a
 * time-scale perk and a perk that listens for kills. Three tests start with Player.Reset to begin
 * from a fresh engine world. Private handlers and event fields are reached by reflection, so the
 * tests can drive them and count subscriptions without a running scene.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Model;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Features.Perks.Objects;
using Assets.Scripts.System.Features.Perks.Observable;
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using strange.extensions.injector.impl;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Features
{
    public class PerkTests
    {
        /// <summary>
        /// The round base values make each percentage easy to trace: health 100, speed 5, and one
        /// weapon with damage and fire rate taken from the arguments.
        /// </summary>
        private static Spacecraft Ship(float damage, float fireRate)
        {
            var spacecraft = new Spacecraft {Name = "Mole", Health = 100, InitialHealth = 100, MaxHealth = 100, Speed = 5, InitialSpeed = 5};
            spacecraft.Arsenal.Add(new WeaponSlot {Weapon = new Weapon {Name = "Cannon", FireRate = fireRate, Projectile = new Projectile {Damage = damage}}});
            return spacecraft;
        }

        /// <summary>
        /// Every test builds its controller here, so EnsurePerks runs on the given list before any
        /// activation.
        /// </summary>
        private static PerkController Controller(params IPerk[] perks)
        {
            var controller = new PerkController {Perks = new List<IPerk>(perks)};
            controller.EnsurePerks();
            return controller;
        }

        [Fact]
        public void StatsPerkChangesTheSpacecraftUntilRemoved()
        {
            Player.Reset();
            var spacecraft = Ship(10, 2);
            var weapon = spacecraft.Arsenal[0].Weapon;
            var perk = new SpacecraftUpDamage30Health30Speed30FireRate20Perk();
            var controller = Controller(perk);
            controller.Configure(new SpacecraftFeatureConfig(spacecraft, new GameObject("player")));

            // The perk is activated first and then applied through ActivatePerks, and the
            // spacecraft is only checked after both. With Ship(10, 2) the percentages give 100 to
            // 130 health, 5 to 6.5 speed, 10 to 13 damage and 2 to 2.4 fire rate.
            controller.ActivatePerk(perk);
            controller.ActivatePerks();

            // Health +30%, fire rate +20%, speed +30%, damage +30%, as its constructor says.
            Assert.Equal(130f, spacecraft.Health, 3);
            Assert.Equal(130f, spacecraft.MaxHealth.Value, 3);
            Assert.Equal(6.5f, spacecraft.Speed, 3);
            Assert.Equal(13f, weapon.Projectile.Damage, 3);
            Assert.Equal(2.4f, weapon.FireRate, 3);

            // Removal must undo all four changes exactly, which brings the values back to the base
            // set in Ship.
            controller.RemovePerk(perk);

            Assert.Empty(controller.ActivePerks);
            Assert.Equal(100f, spacecraft.Health, 3);
            Assert.Equal(5f, spacecraft.Speed, 3);
            Assert.Equal(10f, weapon.Projectile.Damage, 3);
            Assert.Equal(2f, weapon.FireRate, 3);
        }

        [Fact]
        public void FullHealthPerkGivesItsBonusOnceInEachLevelThatTheShipStartsAtFullHealth()
        {
            Player.Reset();
            var spacecraft = Ship(10, 2);
            var weapon = spacecraft.Arsenal[0].Weapon;
            var perk = new SpacecraftFullHealthTo15Damage15Speed05FireRatePerk();
            var controller = Controller(perk);
            controller.ActivatePerk(perk);

            // Each level configures the spawned ship, activates the perks, and deactivates them at its end.
            foreach (var level in new[] { 1, 2 })
            {
                // A new config is made for each level. The ship stays at 100 of 100 health, so the
                // full-health condition holds every time.
                controller.Configure(new SpacecraftObservableFeatureConfig(spacecraft));
                controller.ActivatePerks();
                // Damage is 10 × 1.15 and speed is 5 × 1.15. The same values in the second level
                // show that the first level's bonus was taken off by DeactivatePerks and did not
                // stack.
                Assert.Equal(11.5f, weapon.Projectile.Damage, 3);
                Assert.Equal(5.75f, spacecraft.Speed, 3);
                controller.DeactivatePerks();
            }

            // After the last level ends, both values are back at their base.
            Assert.Equal(10f, weapon.Projectile.Damage, 3);
            Assert.Equal(5f, spacecraft.Speed, 3);
        }

        [Fact]
        public void OneTimePerkCountsItsActivations()
        {
            var ram = new FactoryBoostRamPerk();
            var controller = Controller(ram);
            // The container holds the controller, and its RamAddition is read after each change.
            var container = new PerkContainer {PerkController = controller};

            controller.ActivatePerk(ram);
            controller.ActivatePerk(ram);

            // Two activations make one entry with ActiveCount 2. RamAddition is then 16, which is
            // 8 per copy, and removing one copy leaves 8.
            Assert.Single(controller.ActivePerks);
            Assert.Equal(2, ram.ActiveCount);
            Assert.Equal(16, container.RamAddition);

            controller.RemovePerk(ram);
            Assert.Equal(8, container.RamAddition);
        }

        [Fact]
        public void PickedPerkUnlocksItsDependantWhichIsOfferedUntilItsLimit()
        {
            var first = new SpacecraftUpDamage10Perk();
            var second = new SpacecraftUpDamage20Perk();
            var controller = Controller(first, second);

            controller.ActivatePerk(first);
            // SpacecraftUpDamage20Perk waits for SpacecraftUpDamage10Perk and appears from level 20 of 100.
            Assert.Empty(controller.GetLevelPerks(10, 3, 100));
            Assert.Equal(new IPerk[] {second}, controller.GetLevelPerks(20, 3, 100));

            // It stacks once only.
            controller.ActivatePerk(second);
            Assert.Empty(controller.GetLevelPerks(20, 3, 100));
        }

        [Fact]
        public void RandomGameplayChangeTakesNothingWhenEveryChangeIsAtItsMax()
        {
            var changes = new IPerk[] {new AttractProjectilesPerk(), new EnlargeProjectilesPerk(), new ShrinkProjectilesPerk(),
                new RangedProjectilesPerk(), new EnlargeSpacecraftPerk(), new ShrinkSpacecraftPerk()};
            var random = new RandomGameplayChangePerk {PerkController = Controller(changes)};
            // With every change already at its maximum, no candidate is left to pick.
            foreach (var change in changes) change.ActiveCount = change.MaxActiveCount;

            // Activate runs on a worker task, so a search that never ends fails the test after
            // five seconds instead of blocking the run.
            var activation = Task.Run(() => random.Activate());
            Assert.True(activation.Wait(TimeSpan.FromSeconds(5)), "Activate hangs");
            random.Deactivate();
            // No count moved, so neither Activate nor Deactivate changed any perk.
            Assert.All(changes, change => Assert.Equal(change.MaxActiveCount, change.ActiveCount));
        }

        [Fact]
        public void BuggyTimePerkLeavesNormalSpeedWhenItEndsAfterASpeedUpAndASlowDown()
        {
            Player.Reset();
            var perk = new TimeScaleSlowdownBuggyOnHitPerk {PerkEventDispatcher = new PerkEventDispatcher()};
            perk.Activate();
            // The private hit handler is invoked directly to simulate hits without a collision.
            var luckyHit = typeof(TimeScaleSlowdownBuggyOnHitPerk).GetMethod("OnPlayerHitByProjectileWasLucky", BindingFlags.NonPublic | BindingFlags.Instance);

            // No copies: the roll fails and time speeds up; ten copies: the rolls slow it down twice.
            perk.ActiveCount = 0;
            luckyHit.Invoke(perk, new object[] {new ProjectileCollisionEventArgs()});
            perk.ActiveCount = 10;
            luckyHit.Invoke(perk, new object[] {new ProjectileCollisionEventArgs()});
            luckyHit.Invoke(perk, new object[] {new ProjectileCollisionEventArgs()});
            perk.Deactivate();

            // Time.timeScale is engine-global, which is why this test starts with Player.Reset.
            Assert.Equal(1f, Time.timeScale, 3);
        }

        [Fact]
        public void KillPerkStackedTwiceHearsEachKillOnceAndNoneAfterItEnds()
        {
            var binder = new InjectionBinder();
            var waves = new WaveController();
            binder.Bind<WaveController>().ToValue(waves);
            // The perk's InjectionProxy resolves through this static container, so here it gets
            // the WaveController bound above.
            InjectionProxyContainer.CurrentContainer = binder;
            var perk = new HealOnEnemyDestroyedPerk {WaveControllerProxy = new InjectionProxy<WaveController>()};
            // The private delegate field is read to count the handlers subscribed to kills.
            var kills = typeof(WaveController).GetField("PlayerDestroyedSpacecraftView", BindingFlags.NonPublic | BindingFlags.Instance);

            perk.ActiveCount = 1;
            perk.Activate();
            perk.ActiveCount = 2;
            perk.Activate();
            // Activating at counts 1 and 2 leaves a single handler, so each kill reaches the perk
            // once.
            Assert.Single(((Delegate) kills.GetValue(waves)).GetInvocationList());

            perk.Deactivate();
            // A null field means Deactivate removed the only handler.
            Assert.Null(kills.GetValue(waves));
            // The static container is cleared so later tests do not resolve through this binder.
            InjectionProxyContainer.CurrentContainer = null;
        }
    }
}
