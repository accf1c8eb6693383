using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Components.Ui.Model.Graphs;
using Assets.Scripts.System.Features.Consumables;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Level;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Slam.Milestones;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam
{
    /// <summary>
    /// Records the reported events into one metrics database: the profile's, a run's or a
    /// level's. The game reports through Instance, which MetricsController sets to itself and
    /// which hands each event to the Log of every open scope.
    /// </summary>
    public class Log
    {
        private DateTime _sessionStart;

        public Log(MetricDatabase database)
        {
            Database = database;
        }

        public static ILog Instance { get; set; }

        public MetricDatabase Database { get; private set; }

        public void PlayerSpawn(Spacecraft player)
        {
            Database.PlayerMetrics.Spawn(player);
        }

        /// <summary>
        /// Counts the death and keeps the formation of the wave the player died in.
        /// </summary>
        public void PlayerDied(Spacecraft player, int waveIndex)
        {
            Database.PlayerMetrics.Died(player);
            Database.FormationMetrics.FormationKilledPlayer(waveIndex);
        }

        /// <summary>
        /// Counts an enemy destroyed, under its name; bosses go to the boss table.
        /// </summary>
        public void SpacecraftDestroyed(Spacecraft spacecraft)
        {
            Database.PlayerMetrics.Kill(spacecraft);
        }

        /// <summary>
        /// Counts an enemy's appearance under its name (bosses apart) and its model.
        /// </summary>
        public void SpacecraftSpawn(Spacecraft spacecraft)
        {
            Database.SpacecraftMetrics.Spawn(spacecraft);
        }

        public void LevelStart(LevelDetails lvl)
        {
            Increment(Database.LevelMetrics.Levels, lvl.LevelType);
        }

        /// <summary>
        /// Counts a completed level and closes the player's time on it.
        /// </summary>
        public void LevelEnd(LevelDetails lvl)
        {
            if (lvl.Completed)
                Increment(Database.LevelMetrics.CompletedLevels, lvl.LevelType);

            Database.PlayerMetrics.Clear();
        }

        public void RunStart(Graph<LevelDetails> graph)
        {
            Database.GameMetrics.Levels = graph;
            Database.GameMetrics.Runs++;
        }

        public void RunEnd(RunEndedReason reason)
        {
            if (reason == RunEndedReason.Completed)
                Database.GameMetrics.RunsFullyCompleted++;

            Database.PlayerMetrics.RunEnded();
        }

        /// <summary>
        /// Every perk offered counts as seen, the chosen one as used.
        /// </summary>
        public void PerkSelected(IEnumerable<IPerk> perks, IPerk selectedPerk)
        {
            Database.FeatureMetrics.PerksCounter.DeclareAppearance(perks.Cast<object>().ToArray());
            if (selectedPerk != null)
                Database.FeatureMetrics.PerksCounter.DeclareAction(selectedPerk);
        }

        /// <summary>
        /// Nothing is recorded: the metrics model has no place for the weapons offered or bought
        /// (WeaponMetrics holds nothing).
        /// </summary>
        public void MerchantSelected(IEnumerable<Weapon> availableWeapons, IEnumerable<Weapon> selectedWeapons)
        {
        }

        /// <summary>
        /// Nothing is recorded: the ship flown is counted when it spawns (PlayerSpawn), and the
        /// metrics model has no place for the ships offered.
        /// </summary>
        public void SpacecraftSelected(IEnumerable<Spacecraft> availablespacecrafts, IEnumerable<Spacecraft> selectedSpacecrafts)
        {
        }

        /// <summary>
        /// Nothing is recorded: WeaponMetrics holds nothing.
        /// </summary>
        public void WeaponDealsDamage(Weapon w, bool isPlayer)
        {
        }

        public void AchievementCompleted(IMilestone achievement)
        {
            var completed = Database.AchievementMetrics.CompletedAchievements;
            if (!completed.Contains(achievement.Id))
                completed.Add(achievement.Id);
        }

        /// <summary>
        /// The session number is the count of openings so far.
        /// </summary>
        public void StartSession(int sessionNr)
        {
            _sessionStart = DateTime.Now;
            Database.GameMetrics.Openings = sessionNr;
        }

        /// <summary>
        /// Adds the time since StartSession to the time in game.
        /// </summary>
        public void EndSession()
        {
            if (_sessionStart == default(DateTime)) return;
            Database.GameMetrics.TimeInGame += DateTime.Now - _sessionStart;
            _sessionStart = DateTime.Now;
        }

        /// <summary>
        /// Nothing is recorded: StellarNetController, which reports the unlock, has already put the
        /// ship in the profile's player metrics.
        /// </summary>
        public void SpacecraftUnlocked(string name)
        {
        }

        public void ConsumableUsed(IConsumable consumable)
        {
            Database.FeatureMetrics.ConsumableCounter.DeclareAction(consumable);
        }

        public void ConsumableUnlocked(IConsumable consumable)
        {
            Database.FeatureMetrics.ConsumableCounter.DeclareAppearance(consumable);
        }

        public void LogFormations(List<IFormationFactory> formations)
        {
            Database.FormationMetrics.Formations = formations;
        }

        /// <summary>
        /// Missions offered count as seen, completed ones as done.
        /// </summary>
        public void ReportMissions(bool completed, params IMission[] missions)
        {
            if (completed)
            {
                foreach (var mission in missions)
                    Database.FeatureMetrics.MissionsCounter.DeclareAction(mission);
            }
            else
            {
                Database.FeatureMetrics.MissionsCounter.DeclareAppearance(missions.Cast<object>().ToArray());
            }
        }

        /// <summary>
        /// Nothing is recorded: the player's cartridges (PlayerMetrics.AvailableCartridges) are
        /// added and used up by CartdridgeController itself before it reports.
        /// </summary>
        public void ReportCartdridge(bool used, int count, params Cartdridge[] cartdridges)
        {
        }

        /// <summary>
        /// Nothing is recorded: the metrics model keeps no damage, only whether the player's health
        /// changed over a level (PlayerMetrics.Clear).
        /// </summary>
        public void ReportDamage(DamageInfo info, bool forPlayer)
        {
        }

        /// <summary>
        /// Keeps the furthest wave reached, overall and for the difficulty played.
        /// </summary>
        public void ReportWave(int wave)
        {
            var player = Database.PlayerMetrics;
            player.MaxWave = Math.Max(player.MaxWave, wave);
            switch (Database.OptionsData.Difficulty)
            {
                case GameDifficulty.Easy:
                    player.WaveEasy = Math.Max(player.WaveEasy, wave);
                    break;
                case GameDifficulty.Normal:
                    player.WaveNormal = Math.Max(player.WaveNormal, wave);
                    break;
                case GameDifficulty.Hard:
                    player.WaveHard = Math.Max(player.WaveHard, wave);
                    break;
            }
        }

        private static void Increment<T>(IDictionary<T, int> counter, T key)
        {
            int count;
            counter.TryGetValue(key, out count);
            counter[key] = count + 1;
        }
    }
}
