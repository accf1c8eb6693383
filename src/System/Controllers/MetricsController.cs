/*
 * Collects gameplay statistics at three scopes and sends each event to every scope at once: a
 * global database loaded from storage, a database for the current run, and one for the current
 * level. Each scope has its own Log in _logs, and every ILog method forwards to all of them; some
 * methods also notify the analytics service. Load must run first: it builds the global and run
 * logs and starts the session. RunStart swaps in a fresh run log and drops the level log, and
 * LevelStart swaps in a fresh level log. Replacing a database raises a property change that
 * MissionController handles by rebinding its missions.
 */
using System.Collections.Generic;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.Scenes.Components.Ui.Model.Graphs;
using Assets.Scripts.System.Analytics;
using Assets.Scripts.System.Features.Consumables;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Integration.Steam;
using Assets.Scripts.System.Level;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Slam;
using Assets.Scripts.System.Slam.Milestones;
using Assets.Scripts.System.Slam.Model;
using Assets.Scripts.System.Storage;

namespace Assets.Scripts.System.Controllers
{
    /// <summary>
    /// Implements ILog and routes each event to _logs; Load also installs it as Log.Instance.
    /// </summary>
    public class MetricsController : ObservableObject, IDataController, ILog
    {
        bool _saving;
        public const string SavingPropertyName = "Saving";

        public const string MetricsPropertyName = "Metrics";
        private MetricDatabase _metricsDatabase;

        public const string RunMetricsPropertyName = "RunMetrics";
        private MetricDatabase _runMetricDatabase;

        public const string LevelMetricsPropertyName = "LevelMetrics";
        private MetricDatabase _levelDatabase;

        private Log _runLog;
        private Log _levelLog;
        /// <summary>
        /// Holds the Log objects that receive events: the global and run logs after Load, plus a
        /// level log only between LevelStart and the next run.
        /// </summary>
        private List<Log> _logs = new List<Log>();

        public MetricsController()
        {
            // The most recently constructed controller becomes the static Instance.
            Instance = this;
        }

        [Inject]
        public GlobalMetricsDatabaseStorage GlobalMetricsStorage { get; set; }

        [Inject]
        public RunMetricsDatabaseStorage RunMetricsStorage { get; set; }

        [Inject]
        public IAnalyticsService AnalyticsService { get; set; }

        public bool Saving
        {
            get { return _saving; }
            set
            {
                // Change notifications go out only when the flag actually flips, so setting the
                // same value twice raises nothing.
                if (_saving == value)
                    return;

                _saving = value;

                RaisePropertyChanged(SavingPropertyName);
            }
        }

        public MetricDatabase Metrics
        {
            get { return _metricsDatabase; }
            set
            {
                // The comparison is by reference, so only assigning a different database object
                // notifies listeners.
                if (_metricsDatabase == value)
                    return;

                _metricsDatabase = value;

                RaisePropertyChanged(MetricsPropertyName);
            }
        }

        public MetricDatabase RunMetrics
        {
            get { return _runMetricDatabase; }
            set
            {
                // MissionController listens for this notification and rebinds its run-scoped
                // missions to the new database.
                if (_runMetricDatabase == value)
                    return;

                _runMetricDatabase = value;

                RaisePropertyChanged(RunMetricsPropertyName);
            }
        }


        public MetricDatabase LevelMetrics
        {
            get { return _levelDatabase; }
            set
            {
                // MissionController listens for this notification; this includes the null set by
                // RemoveLevelLogger.
                if (_levelDatabase == value)
                    return;

                _levelDatabase = value;

                RaisePropertyChanged(LevelMetricsPropertyName);
            }
        }

        /// <summary>
        /// Pushes the global boss-kill and kill totals to two Steam leaderboards; Metrics must
        /// already be loaded.
        /// </summary>
        public void RefreshStatsAndLeaderboards()
        {
            SteamLeaderboards.UpdateScore(Metrics.PlayerMetrics.BossKillTable.Total, "BossKills");
            SteamLeaderboards.UpdateScore(Metrics.PlayerMetrics.KillTable.Total, "Kills");
        }


        //MetricsController Singleton
        public static MetricsController Instance { get; set; }

        #region IDataController

        public void Load()
        {
            // Starting from a new list discards any loggers from an earlier Load.
            _logs = new List<Log>();

            Log.Instance = this;

            // The loaded global database is assigned before the logs are built, so the global Log
            // wraps the stored data.
            Metrics = GlobalMetricsStorage.Load();

            // Run metrics are never loaded from storage; each Load starts a blank run database.
            RunMetrics = new MetricDatabase();

            _logs.Add(new Log(Metrics));
            _logs.Add(_runLog = new Log(RunMetrics));

            // The logs are in place before the session starts, so both receive StartSession; the
            // number passed is one more than the stored opening count.
            StartSession(Metrics.GameMetrics.Openings + 1);
        }

        public void Save()
        {
            // The parameterless Save also ends the session, so callers such as
            // OptionsController.Reinit close it as a side effect.
            Save(true);
        }

        public void Save(bool sessionEnd)
        {
            // Saving stays true for the duration of the storage write so bound observers can show
            // progress.
            Saving = true;

            if (sessionEnd)
                EndSession();

            // Only the global database is persisted; run and level databases stay in memory.
            GlobalMetricsStorage.Save(Metrics);
            
            Saving = false;
        }
        #endregion

        private void AddNewLevelLogger()
        {
            // Removes any previous level log first, so at most one level log is in _logs at a
            // time.
            RemoveLevelLogger();

            _logs.Add(_levelLog = new Log(LevelMetrics = new MetricDatabase()));
            // The new level log receives the run's level data through RunStart before LevelStart
            // is forwarded to it.
            _levelLog.RunStart(RunMetrics.GameMetrics.Levels);
        }

        private void RemoveLevelLogger()
        {
            // List.Remove returns false when _levelLog is not in the list, so this is harmless
            // before the first level.
            _logs.Remove(_levelLog);
            // Assigning null raises LevelMetrics change, which lets level missions unbind.
            LevelMetrics = null;
        }

        private void AddNewRunLogger()
        {
            RemoveRunLogger();
            // A new run also ends any level scope from the previous run.
            RemoveLevelLogger();

            // RunMetrics is replaced, which notifies listeners, and _runLog tracks the new log so
            // the next run can remove it.
            _logs.Add(_runLog = new Log(RunMetrics = new MetricDatabase()));
        }

        private void RemoveRunLogger()
        {
            _logs.Remove(_runLog);
        }

        #region iLog

        #region Stats
        //STATS

        public void ReportError(string content)
        {
            // Goes straight to analytics; no log records errors.
            AnalyticsService.ReportError(content);
        }

        public void PlayerSpawn(Spacecraft player)
        {
            foreach (var log in _logs)
                log.PlayerSpawn(player);
        }

        public void PlayerDied(Spacecraft player, int waveIndex)
        {
            foreach (var log in _logs)
                log.PlayerDied(player, waveIndex);
        }

        public void SpacecraftDestroyed(Spacecraft spacecraft)
        {
            foreach (var log in _logs)
                log.SpacecraftDestroyed(spacecraft);
        }

        public void SpacecraftSpawn(Spacecraft spacecraft)
        {
            foreach (var log in _logs)
                log.SpacecraftSpawn(spacecraft);
        }

        public void LevelStart(LevelDetails lvl)
        {
            // The new level log is added before the loop so it also records this LevelStart.
            AddNewLevelLogger();

            foreach (var log in _logs)
                log.LevelStart(lvl);
        }

        public void LevelEnd(LevelDetails lvl)
        {
            // Logs record the level end first, so the analytics report below sees the finished
            // level totals.
            foreach (var log in _logs)
                log.LevelEnd(lvl);

            AnalyticsService.ReportLevel(LevelMetrics);
        }

        public void RunStart(Graph<LevelDetails> graph)
        {
            // Replaces the run log and drops the level log before forwarding, so the new run log
            // receives RunStart.
            AddNewRunLogger();
            
            foreach (var log in _logs)
                log.RunStart(graph);
        }

        public void RunEnd(RunEndedReason reason)
        {
            // Analytics receives the run database before the logs handle RunEnd.
            AnalyticsService.ReportRun(RunMetrics, reason);

            foreach (var log in _logs)
                log.RunEnd(reason);
        }

        public void PerkSelected(IEnumerable<IPerk> perks, IPerk selectedPerk)
        {
            foreach (var log in _logs)
                log.PerkSelected(perks, selectedPerk);
            
            // Analytics is called once, after every log has recorded the choice.
            AnalyticsService.ReportPerks(perks, selectedPerk);
        }
        
        public void MerchantSelected(IEnumerable<Weapon> availableWeapons, IEnumerable<Weapon> selectedWeapons)
        {
            foreach (var log in _logs)
                log.MerchantSelected(availableWeapons, selectedWeapons);
        }

        public void SpacecraftSelected(IEnumerable<Spacecraft> availablespacecrafts, IEnumerable<Spacecraft> selectedSpacecrafts)
        {
            foreach (var log in _logs)
                log.SpacecraftSelected(availablespacecrafts, selectedSpacecrafts);
        }

        public void WeaponDealsDamage(Weapon w, bool isPlayer)
        {
            foreach (var log in _logs)
                log.WeaponDealsDamage(w, isPlayer);
        }

        public void AchievementCompleted(IMilestone achievement)
        {
            foreach (var log in _logs)
                log.AchievementCompleted(achievement);
        }

        public void StartSession(int sessionNr)
        {
            // Analytics is told first, then each log.
            AnalyticsService.SessionStart(sessionNr, null);

            foreach (var log in _logs)
                log.StartSession(sessionNr);
        }

        public void EndSession()
        {
            // Analytics is told first, then each log.
            AnalyticsService.SessionEnd();

            foreach (var log in _logs)
                log.EndSession();
        }

        public void SpacecraftUnlocked(string name)
        {
            foreach (var log in _logs)
                log.SpacecraftUnlocked(name);
        }
        
        public void ConsumableUsed(IConsumable consumable)
        {
            foreach (var log in _logs)
                log.ConsumableUsed(consumable);
        }
        
        public void ConsumableUnlocked(IConsumable consumable)
        {
            foreach (var log in _logs)
                log.ConsumableUnlocked(consumable);
        }

        public void LogFormations(List<IFormationFactory> formations)
        {
            foreach (var log in _logs)
                log.LogFormations(formations);
        }

        public void ControllerConnected(string controllerName, string interfaceUsed)
        {
            // Only analytics is informed; no log records controller connections.
            AnalyticsService.ReportController(controllerName, interfaceUsed);
        }

        public void PlayerQuit(Spacecraft playerSpacecraft, int waveId)
        {
            // Writes to the global formation metrics directly instead of through the logs, then
            // reports the runtime type name of the formation stored there.
            Metrics.FormationMetrics.FormationKilledPlayer(waveId);
            AnalyticsService.ReportWaveQuit(playerSpacecraft, Metrics.FormationMetrics.FormationThatKilledPlayer.GetType().Name);
        }

        public void ReportMissions(bool completed, params IMission[] missions)
        {
            foreach (var log in _logs)
                log.ReportMissions(completed, missions);

            // Completed missions go to analytics one at a time; other missions are reported as one
            // batch.
            if (completed)
            {
                foreach (var mission in missions)
                {
                    AnalyticsService.ReportMissionComplete(mission);
                }
            }
            else
            {
                AnalyticsService.ReportMissions(missions);
            }
        }

        public void ReportCartdridge(bool used, int count, params Cartdridge[] cartdridges)
        {
            foreach (var log in _logs)
                log.ReportCartdridge(used, count, cartdridges);
                
            // Used cartridges are reported one at a time along with the shared count; otherwise
            // the whole array is reported together.
            if (used)
            {
                foreach (var cartdridge in cartdridges)
                    AnalyticsService.ReportCartdridgesUsage(cartdridge, count);
            }
            else
            {
                AnalyticsService.ReportCartdridges(cartdridges);
            }
        }

        public void ReportDamage(DamageInfo info, bool forPlayer)
        {
            foreach (var log in _logs)
                log.ReportDamage(info, forPlayer);
        }

        public void ReportWave(int wave)
        {
            foreach (var log in _logs)
                log.ReportWave(wave);
        }
        #endregion

        #endregion

    }
}
