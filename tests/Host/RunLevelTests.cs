using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.Scenes.Levels.Models.Bosses.Babushka;
using Assets.Scripts.Scenes.Levels.Models.Bosses.Babushkas;
using Assets.Scripts.Scenes.Components.Ui.Model.Graphs;
using Assets.Scripts.Scenes.Levels.Ui;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.Scenes.Levels.Views.Bosses;
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Perks.Objects;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Bosses;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.System.ViewModels;
using Assets.Scripts.Unity.Helpers;
using Host;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Host
{
    /// <summary>
    /// A run's levels, each started from its point of the run map as the map starts it; the final
    /// boss's, with a profile whose earlier bosses are beaten.
    /// </summary>
    public class RunLevelTests : HostedSceneTests
    {
        /// <summary>The exceptions that the level logs from its start.</summary>
        private readonly List<string> _exceptions = new List<string>();

        /// <summary>A profile with the first bosses beaten, saved as the game saves it on quitting.</summary>
        private void BeatBosses(int count)
        {
            Start(Program.FirstScene);
            Program.Run(300, new List<InputEvent>());
            var menu = SceneTable.Roots.OfType<ContextViewBase>().Last(root => root).InjectionBinder;
            foreach (var boss in menu.GetInstance<StellarNetController>().GetBosses().Take(count))
            {
                menu.GetInstance<MetricsController>().Metrics.PlayerMetrics.BossKillTable.Increment(boss.Name);
            }
            Program.Close();
        }

        /// <summary>The level of the run map's point, started as the map starts it, after the boss's deploy delay.</summary>
        private IInjectionBinder StartLevel(int beaten, Func<LevelController, GraphPoint<LevelDetails>> point, params Type[] perks)
        {
            BeatBosses(beaten);
            Start("Levels");
            Application.logMessageReceived += (message, trace, type) =>
            {
                if (type == LogType.Exception) _exceptions.Add(message + "\n" + trace);
            };
            var run = InjectionProxyContainer.CurrentContainer;
            foreach (var perk in perks) run.GetInstance<PerkController>().ActivatePerk(perk);
            run.GetInstance<LevelManagerViewModel>().StartLevel(point(run.GetInstance<LevelController>()));
            Program.Run(600, new List<InputEvent>());
            return InjectionProxyContainer.CurrentContainer;
        }

        private static GraphPoint<LevelDetails> FinalBoss(LevelController run)
        {
            return run.GraphGenerator.MlEnd;
        }

        /// <summary>The player's shots, each of the damage given, fired onto every enemy on screen.</summary>
        private static void ShootEveryEnemy(IInjectionBinder level, float damage)
        {
            var mapper = level.GetInstance<SpacecraftMapper>();
            var weapon = level.GetInstance<WeaponController>().GetNewWeapon("W.A.S.P.");
            weapon.Projectile.Damage = damage;
            foreach (var view in mapper.Views.Where(v => v.Value && v.Value != mapper.Player).Select(v => v.Value).ToList())
            {
                level.GetInstance<SpawnController>().SpawnWeapon(Weapon.Clone(weapon), view.transform.position, Quaternion.identity, mapper.Player.gameObject, "Player");
            }
            Program.Run(300, new List<InputEvent>());
        }

        /// <summary>The player's ship, made to outlive it, rammed into the first enemy on screen with its drones.</summary>
        private static void Ram(IInjectionBinder level)
        {
            var mapper = level.GetInstance<SpacecraftMapper>();
            var player = mapper[mapper.Player];
            player.MaxHealth = player.Health = 1e6f;
            mapper.Player.transform.position = mapper.Views.First(v => v.Value && v.Value.tag != "Player").Value.transform.position;
            Program.Run(30, new List<InputEvent>());
        }

        /// <summary>The text on the boss's health bar.</summary>
        private static string BossBarText()
        {
            var bar = SceneTable.Roots.Where(root => root).Select(root => root.GetComponentInChildren<BossHealthView>()).First(view => view);
            return bar.TextGo.GetComponent<UnityEngine.UI.Text>().text;
        }

        /// <summary>Runs up to the given times the given frames, until done holds after a run; whether it held.</summary>
        private static bool RunUntil(int times, int frames, Func<bool> done)
        {
            for (var i = 0; i < times; i++)
            {
                Program.Run(frames, new List<InputEvent>());
                if (done()) return true;
            }
            return false;
        }

        [Theory]
        [InlineData(0, "Bally", "BALLY")]
        [InlineData(1, "HoberMallow", "HOBER MALLOW")]
        [InlineData(6, "Gilgamesh", "GILGAMESH")]
        [InlineData(7, "Mirror", "MIRROR")]
        [InlineData(3, "SpaceWinner", "SPACE WINNER")]
        [InlineData(4, "Homunculus", "HOMUNCULUS")]
        public void TheRunsFinalBossIsTheNextOneToBeatAndIsDeployedWithItsNamedBarAndDiesToTheShotsThatHitIt(int beaten, string name, string barText)
        {
            var level = StartLevel(beaten, FinalBoss, typeof(FlamethrowerDronePerk));
            var state = level.GetInstance<LevelStateController>();
            Assert.Equal(LevelState.Boss, state.CurrentState);
            var mapper = level.GetInstance<SpacecraftMapper>();
            var boss = mapper.Views.Single(v => v.Key.Type == SpacecraftType.Boss).Key;
            Assert.Equal(name, boss.Name);
            Assert.Equal(barText, BossBarText());
            Ram(level);

            // Shots strong enough to end what they hit, on the boss and its parts.
            ShootEveryEnemy(level, boss.Health);

            Assert.True(boss.Health <= 0f);
            Assert.Equal(LevelState.End, state.CurrentState);

            // Return through the screens the run ends in, back to the menu, as the run's scenes unload.
            var loaded = new List<string>();
            Player.SceneLoaded += loaded.Add;
            Program.Run(1800, InputEvent.Read(Enumerable.Range(1, 11).SelectMany(i => new[] { i * 150 + " Return down", i * 150 + 2 + " Return up" })));
            Assert.Contains("MainMenu", loaded);
            Assert.Empty(_exceptions);
        }

        [Fact]
        public void BabushkasDollsReleaseTheNextStageAsTheyDieAndTheBossDiesWithTheLastOne()
        {
            var level = StartLevel(5, FinalBoss, typeof(FlamethrowerDronePerk));
            var state = level.GetInstance<LevelStateController>();
            var mapper = level.GetInstance<SpacecraftMapper>();
            var first = (Babushka)mapper.Views.Keys.Single(s => s.Type == SpacecraftType.BossPart);
            Assert.Equal("Babushka_0", first.Name);
            Ram(level);

            ShootEveryEnemy(level, 1e5f);
            Assert.Contains(mapper.Views.Keys, s => s.Name == "Babushka_1");

            for (var i = 0; i < 8 && state.CurrentState != LevelState.End; i++)
            {
                ShootEveryEnemy(level, 1e5f);
            }
            Assert.True(first.MainBabushka.Health <= 0f);
            Assert.Equal(LevelState.End, state.CurrentState);
            Assert.Empty(_exceptions);
        }

        [Fact]
        public void ASideLaserThatFindsNoPlayerLeavesTheBabushkasSpeedAsItWas()
        {
            var level = StartLevel(5, FinalBoss);
            var mapper = level.GetInstance<SpacecraftMapper>();
            var doll = mapper.Views.Single(v => v.Key.Type == SpacecraftType.BossPart);
            var module = doll.Value.GetComponent<BabushkaWeaponsModuleView>();
            var speed = doll.Key.Speed;
            var laser = new BabushkaLaserStage3WeaponsModuleState(new Loadout(), new Slots(), 1f);
            laser.Initialize(module);
            module.PlayerView = null;

            laser.OnStartup();
            laser.OnEnd();

            Assert.NotEqual(0f, speed);
            Assert.Equal(speed, doll.Key.Speed);
        }

        [Fact]
        public void TheAttractPerksFireRateCostIsPaidOnceInEachLevel()
        {
            var level = StartLevel(0, FinalBoss, typeof(AttractProjectilesPerk));
            var mapper = level.GetInstance<SpacecraftMapper>();
            var weapon = mapper[mapper.Player].Loadout.First();
            var fireRate = weapon.FireRate;
            var perks = level.GetInstance<PerkController>();

            // As the level's end and the next level's spawn do.
            perks.DeactivatePerks();
            perks.ActivatePerks();

            Assert.Equal(fireRate, weapon.FireRate, 4);
        }

        [Fact]
        public void AHitThatTakesHomunculusPastSeveralStagesBringsInTheHeadOfEachStage()
        {
            var level = StartLevel(4, FinalBoss);
            var mapper = level.GetInstance<SpacecraftMapper>();
            var boss = (Homunculus)mapper.Views.Keys.Single(s => s.Type == SpacecraftType.Boss);
            var player = mapper[mapper.Player];
            player.MaxHealth = player.Health = 1e6f;

            // Its eyes pass the damage on to it; each stage past the belly's brings in one head.
            ShootEveryEnemy(level, boss.Health / 50);
            Program.Run(300, new List<InputEvent>());

            Assert.True(boss.CurrentStage >= 5);
            var heads = mapper.Views.Keys.OfType<HomunculusPart>().Where(p => p.PartType == HomunculusPartType.Head);
            Assert.Equal(Enumerable.Range(1, boss.CurrentStage - 3), heads.Select(p => p.PartNumber).OrderBy(n => n));
        }

        [Fact]
        public void TheHivesTurretsFireAndTheBossDiesAsItsLarvaeAreShotDown()
        {
            var level = StartLevel(2, FinalBoss);
            var state = level.GetInstance<LevelStateController>();
            Assert.Equal(LevelState.Boss, state.CurrentState);
            // The Hive is its wave's boss, not a ship: its clumps, a larva ringed by turrets, fly in one after another.
            var mapper = level.GetInstance<SpacecraftMapper>();
            var hive = mapper.Views.Keys.First(s => s.Name == "HiveLarva").HiveBossData;
            Assert.Equal("TheHive", hive.Spacecraft.Name);
            Assert.Equal("THE HIVE", BossBarText());
            // Its turrets fire every few seconds, at a ship that outlives their shots.
            var player = mapper[mapper.Player];
            player.MaxHealth = player.Health = 1e6f;
            Assert.True(RunUntil(30, 10, () => mapper.Views.Any(v => v.Key.Name == "HiveSimple" && v.Value.GetComponentInChildren<ProjectileView>())));
            // A turret that the ship rams loses a share of its starting health.
            var rammed = mapper.Views.First(v => v.Key.Name == "HiveSimple" && v.Value && v.Key.Health > 0);
            mapper.Player.transform.position = rammed.Value.transform.position;
            Program.Run(3, new List<InputEvent>());
            Assert.True(rammed.Key.Health < hive.SingleHealth);

            // A larva shot down past a stage's share of the boss's health moves it to the next stage.
            hive.Spacecraft.Health = hive.Spacecraft.MaxHealth.Value * hive.NextHealthThreshold / 100f + hive.DamagePerLarvaKill / 2;
            for (var i = 0; i < 4 && hive.CurrentStage == 0; i++)
            {
                ShootEveryEnemy(level, 1e5f);
            }
            Assert.Equal(1, hive.CurrentStage);

            // A boss that the next larva shot down ends.
            hive.Spacecraft.Health = hive.DamagePerLarvaKill;
            for (var i = 0; i < 4 && state.CurrentState != LevelState.End; i++)
            {
                ShootEveryEnemy(level, 1e5f);
            }
            Assert.True(hive.Spacecraft.Health <= 0f);
            Assert.Equal(LevelState.End, state.CurrentState);
        }

        [Fact]
        public void HoberMallowFiresItsSpawnersOnceItsFirstStageIsLost()
        {
            var level = StartLevel(1, FinalBoss);
            var mapper = level.GetInstance<SpacecraftMapper>();
            var boss = mapper.Views.Single(v => v.Key.Type == SpacecraftType.Boss);
            Assert.Empty(boss.Value.GetComponentsInChildren<ProjectileView>());

            // A shot that takes two fifths of its health moves it past its first stage.
            var weapon = level.GetInstance<WeaponController>().GetNewWeapon("W.A.S.P.");
            weapon.Projectile.Damage = boss.Key.Health * 0.4f;
            level.GetInstance<SpawnController>().SpawnWeapon(weapon, boss.Value.transform.position, Quaternion.identity, mapper.Player.gameObject, "Player");
            // It fires them after an attack from one side, which its random picks reach within 20 seconds.
            Assert.True(RunUntil(60, 20, () => boss.Value.GetComponentsInChildren<ProjectileView>().Any()));
        }

        [Fact]
        public void TheShipUnlockLevelsFactoryBarCountsThePlayersKillsOfTheShipToUnlock()
        {
            var level = StartLevel(0, run => run.Map.First(point => point.Item.LevelType == LevelType.ShipUnlock));
            var factory = SceneTable.Roots.Where(root => root).Select(root => root.GetComponentInChildren<SpacecraftFactoryHealthView>()).First(view => view);
            var kills = factory.KillCountGo.GetComponent<UnityEngine.UI.Text>();
            Assert.StartsWith("0 ", kills.text);

            ShootEveryEnemy(level, 1000f);

            Assert.StartsWith("CORVETTE ", factory.TextGo.GetComponent<UnityEngine.UI.Text>().text);
            Assert.DoesNotMatch("^0 ", kills.text);
        }

        [Fact]
        public void TheShipUnlockLevelsSceneryPlacesTheUnlockForeground()
        {
            StartLevel(0, run => run.Map.First(point => point.Item.LevelType == LevelType.ShipUnlock));

            var sceneries = SceneTable.Roots.OfType<SceneriesView>().Last(root => root);
            Assert.NotEmpty(sceneries.GetComponentsInChildren<UnlockForegroundControllerView>());
        }

        [Fact]
        public void TheShipUnlockedByItsKillsIsInTheProfileOnce()
        {
            var level = StartLevel(0, run => run.Map.First(point => point.Item.LevelType == LevelType.ShipUnlock));
            var unlocked = level.GetInstance<MetricsController>().Metrics.PlayerMetrics.UnlockedSpacecrafts;

            for (var i = 0; i < 20 && unlocked.Count == 0; i++) ShootEveryEnemy(level, 1000f);

            Assert.Equal(new[] { "Corvette" }, unlocked);
        }

        [Fact]
        public void ATurretFliesInFromBeyondTheRightEdgeAndStopsOnScreen()
        {
            var level = StartLevel(0, run => run.Map.First());
            var turret = level.GetInstance<SpacecraftController>().GetNewSpacecraft("TurretHex3");
            turret.EnemyConfiguration.Path = new LinearHorizontalToStaticPath(ScreenHelpers.MiddleRightFarSpawnPoint, ScreenHelpers.MiddleRightStaticPoint);
            var view = level.GetInstance<SpawnController>().SpawnEnemy(turret);
            Assert.True(view.transform.position.x > ScreenHelpers.WorldSize.x);

            Program.Run(900, new List<InputEvent>());
            Assert.InRange(view.transform.position.x, 0f, ScreenHelpers.WorldSize.x);
        }

        [Fact]
        public void ALevelsSceneryShowsItsBackgrounds()
        {
            Start("Levels");

            var sceneries = SceneTable.Roots.OfType<SceneriesView>().Last(root => root);
            Assert.NotEmpty(sceneries.GetComponentsInChildren<BackgroundLayerView>());
        }
    }
}
