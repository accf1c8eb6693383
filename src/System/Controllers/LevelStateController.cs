/*
 * Runs one level from start to finish and broadcasts each state change to the level's components.
 * Start clears the mapper, spawns the player, reports Start, subscribes to wave events and starts
 * the waves. Start must run before any other method because they all read the stored
 * configuration. Launched waves are reported as Wave or Boss. The level finishes as completed once
 * no wave is active and the level is not endless, or as failed through PlayerKilled or PlayerQuit.
 * Every finish ends with Cleanup and then End.
 */
namespace Assets.Scripts.System.Controllers {
    using Assets.Scripts.IOToolkit.ComponentModel;
    using Assets.Scripts.Scenes.Levels.Models;
    using Assets.Scripts.System.Common;
    using Assets.Scripts.System.Models.Levels;
    using Assets.Scripts.System.Models.Spacecraft;
    using Assets.Scripts.System.Models.Waves;
    using Assets.Scripts.System.Slam;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using UnityEngine;

    public class LevelStateController : ObservableObject {
        public const string CurrentStatePropertyName = "CurrentState";
        private LevelConfiguration _configuration;
        private LevelState _currState;

        [Inject]
        public SpawnController SpawnController { get; set; }

        [Inject]
        public WaveController WaveController { get; set; }

        [Inject]
        public PerkController PerkController { get; set; }

        [Inject]
        public ConsumableController ConsumableController { get; set; }

        [Inject]
        public PlayerController PlayerController { get; set; }

        [Inject]
        public SpacecraftMapper SpacecraftMapper { get; set; }

        [Inject]
        public LevelController LevelController { get; set; }

        public LevelState CurrentState {
            get {
                return this._currState;
            }
            // The setter skips equal values, so reporting the same state twice notifies the
            // components again but raises no second property-changed event.
            set {
                if (this._currState == value) {
                    return;
                }
                this._currState = value;

                this.RaisePropertyChanged(CurrentStatePropertyName);
            }
        }

        public void Start(LevelConfiguration configuration) {
            this.SpacecraftMapper.Clear();

            this._configuration = configuration;
            // Defaulting Components to an empty list lets ReportLevelStateChange loop over it
            // without a null check.
            this._configuration.Components = this._configuration.Components ?? new List<ILevelComponent>();

            this.SpawnPlayer();

            this.ReportLevelStateChange(LevelState.Start, new StartLevelData {
                Configuration = configuration
            });
            // Both handlers are attached before WaveController.Start, so a wave launched during
            // start-up is still reported.
            this.WaveController.WaveDestroyed += this.WaveController_WaveDestroyed;
            this.WaveController.WaveLaunched += this.WaveController_WaveLaunched;

            this.WaveController.Start(configuration.WaveConfiguration);
        }

        /// <summary>
        /// The guard keeps a second death, or a death after the level has ended, from ending the
        /// run twice. The logged wave is CurrentWave - 1.
        /// </summary>
        public void PlayerKilled() {
            if(this.CurrentState == LevelState.PlayerDead || this.CurrentState == LevelState.End
                || this.CurrentState == LevelState.Cleanup) {
                return;
            }

            this.ReportLevelStateChange(LevelState.PlayerDead, LevelStateData.Empty);
            Slam.Log.Instance.PlayerDied(this._configuration.PlayerSpacecraft, this.WaveController.CurrentWave - 1);

            this.LevelEnded(false);
            this.ShutdownWaveController();
            this.LevelController.RunEnded(RunEndedReason.Died);
        }

        public void PlayerQuit(RunEndedReason reason) {
            // Shutting the wave controller down first keeps wave events from firing during
            // teardown. Unlike PlayerKilled, this has no state guard.
            this.ShutdownWaveController();
            this.ReportLevelStateChange(LevelState.Quit, LevelStateData.Empty);
            // Any exception from the quit log is swallowed, so the level still ends and RunEnded
            // is still called.
            try {
                Slam.Log.Instance.PlayerQuit(this._configuration.PlayerSpacecraft, this.WaveController.CurrentWave - 1);
            } catch (Exception) {

            }
            this.LevelEnded(false);

            this.LevelController.RunEnded(reason);
        }

        /// <summary>
        /// Cleanup is reported before End, so CurrentState finishes as End. That is the state the
        /// guards in PlayerKilled and ReportGamePause test for.
        /// </summary>
        private void LevelEnded(bool completed) {
            this._configuration.LevelDetails.Completed = completed;

            this.PerkController.DeactivatePerks();
            this.ConsumableController.DeactivateConsumables();

            this.LevelController.LevelEnded();

            Slam.Log.Instance.LevelEnd(this._configuration.LevelDetails);

            this.ReportLevelStateChange(LevelState.Cleanup, LevelStateData.Empty);
            this.ReportLevelStateChange(LevelState.End, LevelStateData.Empty);
        }

        private void SpawnPlayer() {
            this.SpawnController.SpawnPlayer(this._configuration.PlayerSpacecraft);

            // When no initial health is set, health comes from the spacecraft in the list with the
            // same name. First throws if no spacecraft has that name. This happens before perks
            // are activated and the starting health is applied, so both see the filled-in value.
            if(this._configuration.PlayerSpacecraft.InitialHealth == null) {
                var newHealth = this.PlayerController.SpacecraftController._allSpacecrafts.First(
                    s => {
                        return s.Name == this._configuration.PlayerSpacecraft.Name;
                    }).Health;

                this._configuration.PlayerSpacecraft.Health = newHealth;
                this._configuration.PlayerSpacecraft.InitialHealth = newHealth;
            }

            this.PerkController.ActivatePerks();
            this.PlayerController.SetStartingHealth(this._configuration.PlayerSpacecraft);

            Slam.Log.Instance.PlayerSpawn(this._configuration.PlayerSpacecraft);
        }

        private void WaveController_WaveLaunched(Wave wave) {
            if(wave.HasBoss()) {
                this.ReportLevelStateChange(LevelState.Boss, new BossLevelData {
                    Wave = wave
                });
            } else {
                // WaveNumber is CurrentWave + 1. For example, a CurrentWave of 0 is shown as wave
                // 1. Boss waves carry no number.
                this.ReportLevelStateChange(LevelState.Wave, new WaveLevelData {
                    Wave = wave,
                    WaveNumber = this.WaveController.CurrentWave + 1
                });
            }
        }

        /// <summary>
        /// A wave that is destroyed while another wave is still active does not end the level.
        /// Endless levels never complete here; they end only through PlayerKilled or PlayerQuit.
        /// </summary>
        private void WaveController_WaveDestroyed(Wave wave) {
            if(this.WaveController.IsWaveActive) {
                return;
            }

            if(this._configuration.LevelDetails.IsEndless) {
                return;
            }
            
            this.ShutdownWaveController();
            this.LevelEnded(true);
        }

        /// <summary>
        /// Detaching the handlers stops later wave events from reporting new states or ending the
        /// level a second time.
        /// </summary>
        private void ShutdownWaveController() {
            this.WaveController.Disable();
            this.WaveController.WaveDestroyed -= this.WaveController_WaveDestroyed;
            this.WaveController.WaveLaunched -= this.WaveController_WaveLaunched;
        }

        public void ReportGamePause() {
            // A pause is ignored when the game is already paused, the player is dead or the level
            // has ended.
            if(this.CurrentState != LevelState.Pause && this.CurrentState != LevelState.PlayerDead
                && this.CurrentState != LevelState.End) {
                this.ReportLevelStateChange(LevelState.Pause, LevelStateData.Empty);
            }
        }

        public void ReportGameResume() {
            // Resume is reported whatever the current state is.
            this.ReportLevelStateChange(LevelState.Resume, LevelStateData.Empty);
        }

        private void ReportLevelStateChange(LevelState state, ILevelStateData data) {
            // The state is set before the components are notified, so a component that reads
            // CurrentState sees the new value.
            this.CurrentState = state;

            foreach(var component in this._configuration.Components) {
                component.LevelStateChange(state, data);
            }
        }
    }
}
