/*
 * A test helper that points GAME_DATA_DIR at a fresh temporary folder, resets the headless Player
 * and binds storages, a logging analytics service and a MetricsController as singletons, then
 * loads the metrics. Tests read everything through Metrics. Dispose restores the previous variable
 * and deletes the folder, so each instance should be disposed, either with using or from the
 * owning test class's Dispose.
 */
using System;
using System.IO;
using Assets.Scripts.System.Analytics;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Storage;
using strange.extensions.injector.impl;
using UnityEngine.Headless;

namespace Tests.Features
{
    /// <summary>
    /// A fresh engine world and the metrics controller loaded over a temporary profile, so that
    /// Log.Instance records into it as in the game.
    /// </summary>
    internal sealed class GameData : IDisposable
    {
        /// <summary>
        /// A new folder name per instance; "N" formats the Guid without hyphens.
        /// </summary>
        private readonly string _dataDir = Path.Combine(Path.GetTempPath(), "features-" + Guid.NewGuid().ToString("N"));
        private readonly string _oldDataDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");

        public readonly InjectionBinder Binder = new InjectionBinder();

        public GameData()
        {
            Directory.CreateDirectory(_dataDir);
            // Must be set before Metrics.Load, which then reads and writes the profile under this
            // folder.
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _dataDir);
            Player.Reset();

            // All four are singletons, so every Metrics read returns the one loaded controller.
            Binder.Bind<GlobalMetricsDatabaseStorage>().ToSingleton();
            Binder.Bind<RunMetricsDatabaseStorage>().ToSingleton();
            Binder.Bind<IAnalyticsService>().To<LoggingAnalyticsService>().ToSingleton();
            Binder.Bind<MetricsController>().ToSingleton();
            // Resolving Metrics here builds the controller and its injected storages for the first
            // time.
            Metrics.Load();
        }

        public MetricsController Metrics
        {
            // A ToSingleton binding keeps the first built instance, so this is always the same
            // controller.
            get { return Binder.GetInstance<MetricsController>(); }
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _oldDataDir);
            // Recursive, removing whatever the game stored under the folder.
            Directory.Delete(_dataDir, true);
        }
    }
}
