/*
 * Runs pause handling for the level screen and, in endless mode, an endless loop of wave
 * generation, drops and soft-lock recovery. In endless mode, Start hooks the WaveController
 * events, builds an EndlessDropManager from the injected controllers and starts a worker thread.
 * Kills are forwarded to the drop manager, and each destroyed wave advances the wave counter and
 * tops up the queue. GenWaves makes new waves, either on the main thread when fewer than two are
 * queued or on the worker when the main thread pulses it; _genWavesLock serializes the two. Update
 * polls a 15-second timer that forces a new wave when the ship count stops changing.
 */
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.Scenes.Endless;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Consumables;
using Assets.Scripts.System.Level;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Waves;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.Slam.Model;
using Assets.Scripts.System.ViewModels;
using Assets.Scripts.Unity.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using Wave = Assets.Scripts.System.Models.Waves.Wave;

namespace Assets.Scripts.Unity.Views
{
    public class LevelManagerView : UiViewBase
    {
        /// <summary>
        /// Displayed wave number, counted here from 1 and separate from WaveController.CurrentWave,
        /// which indexes the attached waves.
        /// </summary>
        private int _currWave = 1;

        private int _currLevel = 1;
        private LevelState _lastState;
        public GameObject LevelMeter;

        public TextAnimator WaveCounter;



        /// <summary>
        /// Normal-difficulty wave thresholds and probabilities for ScaleDifficulty;
        /// AdjustDifficulty overwrites them for Easy and Hard.
        /// </summary>
        private int _nrOfWavesToDoubleFormations = 20;
        private int _nrOfWavesToBossWithFormations = 40;
        private int _nrOfWavesToBossWithBoss = 70;

        private float _doubleFormationProb = 0.3f;
        private float _bossWithFormProp = 0.8f;
        private float _bossWithBossProb = 0.5f;

        private int _currBosses = 0;

        private WeaponCatchableView _weaponOnScreen;

        /// <summary>
        /// _softLockChecks counts consecutive checks that saw the same ship count;
        /// _prevShipsOnScreen holds that count.
        /// </summary>
        private float _timeToRecheckEndless;
        private int _softLockChecks = 0;
        private int _prevShipsOnScreen;

        public LevelManagerView() : base(true)
        {
        }

        [Inject]
        public IInputManager Input { get; set; }

        [Inject]
        public LevelStateController LevelStateController { get; set; }

        [Inject]
        public WaveController WaveController { get; set; }
        [Inject]
        public LevelController LevelController { get; set; }
        [Inject]
        public WaveGenerator WaveGenerator { get; set; }
        [Inject]
        public PerkController PerkController { get; set; }
        [Inject]
        public ConsumableController ConsumableController { get; set; }
        [Inject]
        public SpawnController SpawnController { get; set; }
        [Inject]
        public WeaponController WeaponController { get; set; }
        [Inject]
        public MetricsController MetricsController { get; set; }
        [Inject]
        public PlayerController PlayerController { get; set; }
        [Inject]
        public CartdridgeController CartdridgeController { get; set; }
        [Inject]
        public IAudioService AudioService { get; set; }

        public EndlessDropManager EndlessDropManager { get; set; }

        private void AdjustDifficulty()
        {
            var diff = LevelController.MetricsController.Metrics.OptionsData.Difficulty;
            Debug.Log(diff);
            // Normal keeps the field defaults; Hard also raises all three probabilities.
            switch(diff)
            {
                case GameDifficulty.Easy:
                    _nrOfWavesToDoubleFormations = 30;
                    _nrOfWavesToBossWithFormations = 40;
                    _nrOfWavesToBossWithBoss = 90;
                    break;
                case GameDifficulty.Normal:
                    break;
                case GameDifficulty.Hard:
                    _doubleFormationProb = 0.7f;
                    _bossWithFormProp = 1;
                    _bossWithBossProb = 0.8f;
                    _nrOfWavesToDoubleFormations = 10;
                    _nrOfWavesToBossWithFormations = 20;
                    _nrOfWavesToBossWithBoss = 30;
                    break;
            }

        } 

        protected override void Start()
        {
            base.Start();

            if (!LevelController.IsEndless)
            {
                WaveCounter.gameObject.SetActive(false);
            }
            else
            {
                // Worker for background wave generation; it loops until OnDestroy clears _onGoing.
                ThreadPoolExtensions.QueueUserWorkItem(new Action(ThreadFunc));
                AdjustDifficulty();
                LevelMeter.SetActive(false);
                WaveController.WaveDestroyed += WaveController_WaveDestroyed;
                WaveController.PlayerDestroyedSpacecraftView += WaveController_PlayerDestroyedSpacecraftView;
                // Player comes from the spawn mapper, so the drop manager's weapon choice follows
                // this ship's loadout.
                EndlessDropManager = new EndlessDropManager(LevelController.MetricsController.Metrics.OptionsData.Difficulty)
                {
                    SpawnController = SpawnController,
                    PerkController = PerkController,
                    CartdridgeController = CartdridgeController,
                    ConsumableController = ConsumableController,
                    WeaponController = WeaponController,
                    Player = SpawnController.SpacecraftMapper.Player
                };

                UpdateWaveCounter();

                // Passing null generates waves without counting a wave as won.
                if (!WaveController.HasMoreWaves)
                {
                    WaveController_WaveDestroyed(null);
                }
            }
        }

        private void UpdateWaveCounter()
        {
            WaveCounter.Text = String.Format(ResourceManager.GetString("WaveCount"), _currWave);
        }

        void WaveController_PlayerDestroyedSpacecraftView(SpacecraftView view)
        {
            // Unity null check, so a destroyed view is ignored too.
            if (!view)
            {
                return;
            }


            // Kills are counted before the screen check, so off-screen kills still advance the
            // health-drop cadence but drop nothing.
            EndlessDropManager.IncrementKills();

            var pos = view.transform.position;
            // Drops spawn only within 8 units horizontally and 4 vertically of the origin.
            if (Mathf.Abs(pos.x) > 8 || Mathf.Abs(pos.y) > 4)
            {
                //ignore ships outside the screen
                return;
            }

            EndlessDropManager.ShipDestroyed(view);
            // A kill counts as progress, so the soft-lock timer restarts.
            UpdateSoftLockPreventionTime();
        }

        void CheckForSoftLock()
        {
            Debug.Log("SLP: Checking for softlock " + _softLockChecks);
            //check if enemies on screen, else continue and fire next wave
            if (this.WaveController.ShipsOnScreen == 0)
            {
                Debug.Log("SLP: No Ships on screen deploying next wave");
                SoftlockDeployWave();
                return;
            }

            // A changed ship count, or a boss wave, counts as progress and restarts the 15-second
            // wait with the counter at zero.
            if(_prevShipsOnScreen != WaveController.ShipsOnScreen || WaveController.IsCurrWaveBoss)
            {
                UpdateSoftLockPreventionTime();
            }
            else
            {
                // With no change, checks at 15, 30, 45 and 60 seconds raise the count to 4, and
                // the check at 75 seconds forces a wave.
                if (_softLockChecks >= 4)
                {
                    Debug.Log("SLP: no deads in 60 seconds, triggering next wave");
                    SoftlockDeployWave();
                    return;
                }
                else
                {
                    // UpdateSoftLockPreventionTime zeroes the counter, so the incremented value is
                    // saved first and restored afterwards.
                    int prevChecks = _softLockChecks + 1;
                    UpdateSoftLockPreventionTime();
                    _softLockChecks = prevChecks;
                }
            }
            
        }

        private void SoftlockDeployWave()
        {
            // Restarting the timer first keeps Update from running another check while the wave is
            // cleared.
            UpdateSoftLockPreventionTime();
            int tempWave = _currWave; //dont trigger softlock prevention a second time
            // Destroying every spacecraft normally raises WaveDestroyed, which increments
            // _currWave.
            WaveController.DestroySpacecrafts(x => true, false, true);
            if (this._currWave == tempWave) //if noone was on Screen no wavedestoryed was fired -> force trigger deployment
            {
                Debug.Log("SLP: No Wave triggered force deploy");
                WaveController.DeployWave();
                // A non-null placeholder wave makes the handler count the wave, top up waves and
                // restart the timer as if the wave had been cleared.
                WaveController_WaveDestroyed(new Wave(new SpawnAllAtOnceFormationSpawner(0, new Spacecraft())));
            }
        }

        private void UpdateSoftLockPreventionTime()
        {
            _prevShipsOnScreen = WaveController.ShipsOnScreen;
            _timeToRecheckEndless = Time.time + 15f; //Triggered every 15 Seconds
            _softLockChecks = 0;
        }

        void WaveController_WaveDestroyed(Wave wave)
        {
            if (wave != null)
            {
                // Only a real wave advances the counter and the drop manager's health threshold;
                // the null call from Start does not.
                _currWave++;
                EndlessDropManager.IncrementWaves();

                Debug.Log("Wave number + " + _currWave);
            }
            
            // Every tenth wave switches to random level music.
            if(_currWave % 10 == 0)
            {
                AudioService.PlayRandomLevelMusic();
            }
            Assets.Scripts.System.Slam.Log.Instance.ReportWave(_currWave);

            UpdateWaveCounter();
            UpdateSoftLockPreventionTime();
            // While more than six waves are queued ahead, nothing is generated; e.g. CurrentWave 3
            // with TotalWaves 10 returns, while 9 continues.
            if (WaveController.CurrentWave + 6 < WaveController.TotalWaves)
            {
                return;
            }

            // The per-wave perk cap is reset only here, when the queue runs low.
            EndlessDropManager.WaveDefeated();
            AddMoreWaves();
        }

        void AddMoreWaves()
        {
            // With fewer than two waves left, generation runs right here so play does not run out
            // of waves; otherwise the worker is woken to do it in the background.
            if (this.WaveController.CurrentWave + 2 > this.WaveController.TotalWaves)
            {
                lock (_genWavesLock)
                {
                    // The worker may have added waves while this thread waited for the lock.
                    if (this.WaveController.CurrentWave + 2 > this.WaveController.TotalWaves)
                    {
                        GenWaves();
                    }
                }
            }
            else
            {
                // Monitor.Pulse needs the lock on this, the object the worker waits on; a pulse
                // sent while the worker is not waiting is lost, and its 10-second timeout then
                // picks up the work.
                lock (this)
                {
                    Monitor.Pulse(this);
                }
            }
        }

        private void ThreadFunc()
        {
            do
            {
                // Any exception is swallowed, so a failed generation does not end the worker loop.
                try
                {
                    lock (this)
                    {
                        // Wakes on a pulse from AddMoreWaves or after 10 seconds, whichever comes
                        // first.
                        Monitor.Wait(this, 10000);
                    }

                    lock (_genWavesLock)
                    {
                        // Same six-wave rule as WaveController_WaveDestroyed; continue in a
                        // do-while jumps to the _onGoing check.
                        if (this.WaveController.CurrentWave + 6 < this.WaveController.TotalWaves)
                        {
                            continue;
                        }
                        GenWaves();
                    }
                }
                catch (Exception) { }
            } while (_onGoing);
        }

        void GenWaves()
        {

            // Five waves per level: wave 12 gives level 3.
            _currLevel = _currWave / 5 + 1;
            var type = LevelType.Regular;
            // A boss batch is made once per new level: at wave 5, level 2 minus 1 differs from 0
            // bosses, so this batch is a boss level and _currBosses becomes 1; later batches in
            // level 2 are regular.
            if (_currLevel - 1 != _currBosses)
            {
                WaveGenerator.CleanUpRunState();
                type = LevelType.Boss;
                _currBosses++;
            }
            Debug.LogFormat("Generating: {0} - {1} | Total Waves: {2}", _currLevel, type, WaveController.TotalWaves);

            // Scenery is carried over from the current configuration.
            var level = new LevelDetails()
            {
                Difficulty = _currLevel,
                LevelType = type,
                SceneryType = WaveController.WaveConfiguration.LevelDetails.SceneryType,
                IsEndless = true
            };
            var config = WaveGenerator.GenerateLevel(level, LevelController.PlayerController.Spacecraft, level.SceneryType, _currWave % 10 == 0);
            // Scaled before attaching, so any merged extra formations are attached too.
            ScaleDifficulty(config);
            foreach (var formationSpawner in config.Waves)
            {
                WaveController.AttachWave(formationSpawner);
            }
        }

        private void ScaleDifficulty(WaveConfiguration waveConfig)
        {
            // level is the same object as waveConfig.LevelDetails, so changes to its type or
            // difficulty below also change the config.
            var level = waveConfig.LevelDetails;
            // The three options are exclusive and tried in order; AddOtherBoss is called only when
            // its wave and probability checks pass, and if it returns false the next option is
            // tried.
            if(waveConfig.LevelDetails.IsBossOrFinal && WaveConditionMatches(_nrOfWavesToBossWithFormations,_bossWithFormProp) && WaveGenerator.AddOtherBoss(waveConfig))
            {
                //add to boss other boss
            }
            else if(waveConfig.LevelDetails.IsBossOrFinal && WaveConditionMatches(_nrOfWavesToBossWithBoss, _bossWithBossProb))
            {
                Debug.Log("Boss and Waves");
                // Switched to Regular only for the extra generation so it yields ordinary waves,
                // then set back to Boss.
                waveConfig.LevelDetails.LevelType = LevelType.Regular;
                var addConfig = WaveGenerator.GenerateLevel(level, LevelController.PlayerController.Spacecraft, level.SceneryType,false); //regular waves wont generate boss
                waveConfig.LevelDetails.LevelType = LevelType.Boss;
                var tempList = new List<IFormationSpawner>();
                // All boss waves plus the first extra wave go into one composite with first
                // argument 0, followed by the remaining extra waves; the whole list then becomes
                // one composite whose first argument comes from RandomHelpers.Range(10, 20).
                tempList.Add(new FormationSpawnComposite(0, waveConfig.Waves.Union(new IFormationSpawner[] { addConfig.Waves.First() })));
                tempList.AddRange(addConfig.Waves.Skip(1));
                waveConfig.Waves = new List<IFormationSpawner> { new FormationSpawnComposite(RandomHelpers.Range(10, 20), tempList) };
            }
            else if(waveConfig.LevelDetails.LevelType == LevelType.Regular && WaveConditionMatches(_nrOfWavesToDoubleFormations, _doubleFormationProb))
            {
                // The paired level is one difficulty lower, never below 1, e.g. 4 becomes 3.
                level.Difficulty = Mathf.Max(level.Difficulty - 1, 1);
                var addConfig = WaveGenerator.GenerateLevel(level, LevelController.PlayerController.Spacecraft, level.SceneryType, false);

                var tempList = new List<IFormationSpawner>();
                var otherEnum = addConfig.Waves.GetEnumerator();
                // Waves are paired by position; leftover original waves stay alone, and extra
                // waves beyond the original count are dropped.
                foreach (var wave in waveConfig.Waves)
                {
                    if (otherEnum.MoveNext())
                    {
                        tempList.Add(new FormationSpawnComposite(RandomHelpers.Range(3, 7), new IFormationSpawner[] { wave, otherEnum.Current }));
                    }
                    else
                    {
                        tempList.Add(wave);
                    }
                }
                Debug.Log("2 Waves");

                waveConfig.Waves = tempList;
            }
        }

        /// <summary>
        /// Example: on Hard at wave 25, double formations need 25 &gt;= 10 and then pass 70% of the
        /// time.
        /// </summary>
        private bool WaveConditionMatches(int nrOfWaves, float prob)
        {
            return _currWave >= nrOfWaves && RandomHelpers.GetRandomBool(prob);
        }

        void Update()
        {
            if (LevelStateController.CurrentState == LevelState.End)
            {
                return;
            }

            // Checking the previous frame's state keeps a press from pausing again in the first
            // frame after leaving Pause.
            if (Input.StartMenuPressed && LevelStateController.CurrentState != LevelState.Pause && _lastState != LevelState.Pause)
            {
                LevelStateController.ReportGamePause();
            }

            _lastState = LevelStateController.CurrentState;

            // EndlessDropManager is only created in endless mode, so soft-lock checks never run in
            // normal levels.
            if(EndlessDropManager != null && Time.time > _timeToRecheckEndless)
            {
                CheckForSoftLock();
            }
        }

        /// <summary>
        /// volatile, so the worker sees the write from OnDestroy without taking a lock.
        /// </summary>
        private volatile bool _onGoing = true;
        private readonly object _genWavesLock = new object();

        protected override void OnDestroy()
        {
            // Stops the worker loop; it exits once its current wait and pass end.
            _onGoing = false;
            base.OnDestroy();
            // The events were only subscribed in endless mode.
            if (!LevelController.IsEndless)
            {
                return;
            }
            WaveController.WaveDestroyed -= WaveController_WaveDestroyed;
            WaveController.PlayerDestroyedSpacecraftView -= WaveController_PlayerDestroyedSpacecraftView;
        }

        /// <summary>
        /// Unity calls this on focus changes; losing focus pauses the game.
        /// </summary>
        void OnApplicationFocus(bool hasFocus)
        {
            if (!hasFocus)
                LevelStateController.ReportGamePause();
        }
    }
}
