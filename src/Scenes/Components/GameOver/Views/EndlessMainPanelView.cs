/*
 * Endless-mode game over panel. It shows flight time, kills, defeated bosses and perks for the run
 * just finished. It keeps a best wave count for each difficulty and submits that best to a Steam
 * leaderboard. The button handlers only set flags. Update then calls the matching navigation on
 * every frame while a flag is set, and it pumps Steam callbacks on each frame. Leaving the panel
 * resumes the background music.
 */
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Integration.Steam;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Resources;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.Slam.Model;
using Assets.Scripts.System.ViewModels;
using System;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Components.GameOver.Views {
    public class EndlessMainPanelView : AutoObjectSelectionViewBase {
        public Text FlightTime;
        public Text Perks;
        public Text Kills;
        public Text LostLords;

        [Inject]
        public LevelManagerViewModel LevelManagerViewModel {
            get; set;
        }
        
        [Inject]
        public IAudioService AudioService {
            get; set;
        }

        [Inject]
        public MetricsController MetricsController { get; set; }

        private bool _mainMenu;
        private bool _retry;

        protected override void Start() {
            base.Start();
            this.ConfigureChildComponents<Button>();
            MetricDatabase lvl = MetricsController.LevelMetrics;
            var spent = DateTime.Now - lvl.PlayerMetrics.TimeSpawned;
            // Days are folded into hours. Example: 1 day, 2 hours and 5 minutes are passed as 26
            // and 5.
            FlightTime.text = string.Format(StellarNetResources.FlightTimeDisplayFormat, spent.Days * 24 + spent.Hours, spent.Minutes);
            Kills.text = lvl.PlayerMetrics.KillTable.Total.ToString();
            LostLords.text = lvl.PlayerMetrics.BossKillTable.Total.ToString();
            Perks.text = lvl.FeatureMetrics.PerksCounter.Action.Total.ToString();
            UpdateStats(lvl);
        }

        private void UpdateStats(MetricDatabase lvl) {
            int waves = lvl.PlayerMetrics.MaxWave;
            // The leaderboard name adds the difficulty enum's name, for example "EndlessHard".
            string leaderboardName = "Endless" + MetricsController.Metrics.OptionsData.Difficulty;
            GameDifficulty difficulty = MetricsController.Metrics.OptionsData.Difficulty;
            // For each difficulty, the stored best is raised to this run's MaxWave if that is
            // higher. The best, not this run's count, is submitted. For a difficulty outside the
            // three cases, this run's wave count is submitted and nothing is stored.
            switch (difficulty) {
                case GameDifficulty.Easy: {
                        int tmp = Math.Max(waves, MetricsController.Metrics.PlayerMetrics.WaveEasy);
                        MetricsController.Metrics.PlayerMetrics.WaveEasy = tmp;
                        waves = tmp;
                        break;
                    }
                case GameDifficulty.Normal: {
                        int tmp = Math.Max(waves, MetricsController.Metrics.PlayerMetrics.WaveNormal);
                        MetricsController.Metrics.PlayerMetrics.WaveNormal = tmp;
                        waves = tmp;
                        break;
                    }
                case GameDifficulty.Hard: {
                        int tmp = Math.Max(waves, MetricsController.Metrics.PlayerMetrics.WaveHard);
                        MetricsController.Metrics.PlayerMetrics.WaveHard = tmp;
                        waves = tmp;
                        break;
                    }
            }
            SteamLeaderboards.UpdateScore(waves, leaderboardName);
        }

        public void OnRetry() {
            _retry = true;
        }

        public void OnMainMenu() {
            _mainMenu = true;
        }

        private void Update() {
            base.Update();
            // Retry takes priority if both buttons have been pressed.
            if (_retry) {
                LevelManagerViewModel.GoToEndless();
            }
            else if (_mainMenu) {
                LevelManagerViewModel.GoToMainMenuAfterGameOver();
            }
            Steamworks.SteamAPI.RunCallbacks();
        }

        protected override void OnDestroy() {
            base.OnDestroy();
            AudioService.ResumeBackgroundMusic();
        }
    }
}
