/*
 * Checks how Steam achievements and DLC ownership reach the game's profile. The constructor binds
 * storage, analytics, the metrics controller and the milestone reporters in one InjectionBinder,
 * loads the metrics once and starts a SteamManager; every test then resolves the same
 * MetricsController through Metrics. StartStatManager wires a SteamStatManager to that controller
 * and to a cartridge controller, then steps one frame so that DLC ownership is read into
 * OptionsData and the available cartridges. Dispose clears DLC ownership, restores GAME_DATA_DIR
 * and deletes the temporary profile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.System.Analytics;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Consumables;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Integration.Steam;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Slam;
using Assets.Scripts.System.Slam.Milestones;
using Assets.Scripts.System.Slam.Milestones.Achievements;
using Assets.Scripts.System.Slam.Milestones.Reporter;
using Assets.Scripts.System.Storage;
using Steamworks;
using strange.extensions.injector.impl;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Integration
{
    /// <summary>
    /// The Steam integration joined as the main data context binds it, over a temporary profile, with
    /// the Steam stand-in client started by a SteamManager.
    /// </summary>
    public class SteamStatsTests : IDisposable
    {
        private readonly string _dataDir = Path.Combine(Path.GetTempPath(), "steam-" + Guid.NewGuid().ToString("N"));
        private readonly string _oldDataDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
        /// <summary>
        /// Each test instance gets its own binder, and so its own singletons, all bound in the
        /// constructor below.
        /// </summary>
        private readonly InjectionBinder _binder = new InjectionBinder();

        public SteamStatsTests()
        {
            Directory.CreateDirectory(_dataDir);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _dataDir);
            Player.Reset();
            new GameObject("SteamManager").AddComponent<SteamManager>();

            _binder.Bind<GlobalMetricsDatabaseStorage>().ToSingleton();
            _binder.Bind<RunMetricsDatabaseStorage>().ToSingleton();
            _binder.Bind<IAnalyticsService>().To<LoggingAnalyticsService>().ToSingleton();
            _binder.Bind<MetricsController>().ToSingleton();
            _binder.Bind<MessageBoxMilestoneReporter>().ToValue(new MessageBoxMilestoneReporter());
            // IMilestoneReporter resolves to the Steam reporter, while the MessageBox reporter is
            // bound beside it as a ready-made value.
            _binder.Bind<IMilestoneReporter>().To<SteamMilestoneReporter>().ToSingleton();
            // The profile is loaded once here, before any test reads or changes it.
            Metrics.Load();
        }

        private MetricsController Metrics
        {
            // MetricsController is bound as a singleton, so every read returns the instance loaded
            // in the constructor.
            get { return _binder.GetInstance<MetricsController>(); }
        }

        public void Dispose()
        {
            // DLC ownership set through the hooks is undone so that it does not carry into the
            // next test.
            SteamTestHooks.SetDlcOwned(0u, false);
            Player.Reset();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _oldDataDir);
            Directory.Delete(_dataDir, true);
        }

        private SteamStatManager StartStatManager()
        {
            var cartridges = new CartdridgeController
            {
                MetricsController = Metrics,
                PerkController = new PerkController {Perks = new List<IPerk>()},
                ConsumableController = new ConsumableController {Consumables = new List<IConsumable> {new SpacecraftShieldConsumable()}}
            };
            cartridges.Load();
            var stats = new GameObject("SteamStatManager").AddComponent<SteamStatManager>();
            stats.MetricsController = Metrics;
            stats.CartdridgeController = cartridges;
            // The dependencies are assigned after AddComponent but before the first frame, so the
            // manager's per-frame work already sees them.
            Player.Step();
            return stats;
        }

        [Fact]
        public void AchievementCompletedInTheGameIsSetInSteam()
        {
            var achievement = new Kill1000EnemiesAchievement();
            new AchievementController
            {
                MetricsController = Metrics,
                AchievementReporter = _binder.GetInstance<IMilestoneReporter>(),
                AchievementCollection = new List<IAchievement> {achievement}
            }.Load();

            var enemy = new Spacecraft {Name = "Minion"};
            // After 999 kills the achievement must still be unset; the thousandth kill, below,
            // sets it in Steam through the Steam milestone reporter.
            for (var i = 0; i < 999; i++)
                Log.Instance.SpacecraftDestroyed(enemy);
            Assert.False(SteamTestHooks.IsAchievementSet(achievement.Id));

            Log.Instance.SpacecraftDestroyed(enemy);
            Assert.True(SteamTestHooks.IsAchievementSet(achievement.Id));
        }

        [Fact]
        public void WithoutTheDlcTheFlagsStayOffAndNoDlcCartridgesAreOffered()
        {
            StartStatManager();

            var options = Metrics.Metrics.OptionsData;
            Assert.False(options.IsGoldDlcUnlocked);
            Assert.False(options.IsExtraSpacecraftsDlcUnlocked);
            Assert.False(options.IsOstUnlocked);
            Assert.False(options.IsGoldDlcConsumablesOffered);
            // Without the DLC nothing is added, so the new profile's available cartridges stay
            // empty.
            Assert.Empty(Metrics.Metrics.PlayerMetrics.AvailableCartridges);
        }

        [Fact]
        public void OwnedDlcIsReadAtStartAndItsCartridgesAreOfferedOnce()
        {
            SteamTestHooks.SetDlcOwned(0u, true);
            StartStatManager();

            var options = Metrics.Metrics.OptionsData;
            Assert.True(options.IsGoldDlcUnlocked);
            Assert.True(options.IsExtraSpacecraftsDlcUnlocked);
            Assert.True(options.IsGoldDlcConsumablesOffered);
            var cartridge = Assert.Single(Metrics.Metrics.PlayerMetrics.AvailableCartridges);
            Assert.Equal(15, cartridge.Count);

            // A second stat manager over the same profile must not add the DLC cartridge again.
            StartStatManager();
            Assert.Single(Metrics.Metrics.PlayerMetrics.AvailableCartridges);
        }
    }
}
