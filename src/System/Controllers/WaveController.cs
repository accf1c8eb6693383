/*
 * Tracks the enemy waves of a level. Start turns the configuration's formation spawners into a
 * queue of Wave objects and deploys the first one, and each later deployment pulls the next wave
 * from that queue. Each registered spacecraft is mapped to its wave, and each deployed wave keeps
 * a live count. SpacecraftDestroyed lowers these counts, raises the kill events, and deploys the
 * next wave when a wave's count reaches zero. Waves also come from a timer coroutine and from the
 * minimum-ships-on-screen rule. Boss waves are announced first and spawned after a fixed delay.
 * Start must run before the other calls because it builds the queue.
 */
namespace Assets.Scripts.System.Controllers
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;

    using Assets.Scripts.Scenes.Levels.Models.Bosses.Babushkas;
    using Assets.Scripts.Scenes.Levels.Models.Signals;
    using Assets.Scripts.Scenes.Levels.Views;
    using Assets.Scripts.Scenes.Levels.Views.Bosses;
    using Assets.Scripts.Scenes.Levels.Models;
    using Assets.Scripts.System.Helpers;
    using Assets.Scripts.System.Level;
    using Assets.Scripts.System.Level.Model;
    using Assets.Scripts.System.Models;
    using Assets.Scripts.System.Models.Spacecraft;
    using Assets.Scripts.System.Models.Waves;
    using Assets.Scripts.System.Slam;

    using UnityEngine;

    public class WaveController
    {
        #region Constants

        /// <summary>
        /// Seconds between announcing a delayed wave through WaveLaunched and actually spawning it
        /// in DeployBossWave(Wave).
        /// </summary>
        private const float _bossDelay = 7f;

        #endregion

        #region Fields

        /// <summary>
        /// Live registered spacecraft across all waves. AddSpacecraftToWave raises it, and
        /// SpacecraftDestroyed lowers it with a floor of zero.
        /// </summary>
        private int _shipsOnScreen;

        /// <summary>
        /// Queue built by Start. CurrentWave indexes the next wave to deploy, and
        /// AttachWave(IFormationSpawner) appends to the queue.
        /// </summary>
        private List<Wave> _currWaves;

        /// <summary>
        /// Most recently deployed wave. AttachToWave and the other attach methods count ships
        /// against it, and EndCurrentWave and DestroySpacecrafts filter by it.
        /// </summary>
        private Wave _currWave;

        private bool _isEnabled;

        /// <summary>
        /// Generation number bumped by each Start, so a timer coroutine left over from an earlier
        /// Start sees a mismatch and stops.
        /// </summary>
        private int _timerRun;

        private DateTime _lastDes;

        private DateTime _lastDesErr;

        private DateTime _lastKillByPlayer;

        private Spacecraft _lastKillByPlayerShip;

        private Spacecraft _lastKill;

        /// <summary>
        /// Live ship count per deployed wave. A wave has an entry only from DeployWave(Wave, bool)
        /// until its count returns to zero.
        /// </summary>
        private readonly Dictionary<Wave, int> _waves = new Dictionary<Wave, int>();

        /// <summary>
        /// Maps each live spacecraft to its wave. SpacecraftIsAlive reports membership in this map.
        /// </summary>
        private readonly Dictionary<Spacecraft, Wave> _spacecraftsWaves = new Dictionary<Spacecraft, Wave>();

        /// <summary>
        /// The cap check uses a strict greater-than: with 30 ships a 31st still spawns, and at 31
        /// AttachToCurrentWaveAndSpawn returns null.
        /// </summary>
        public int MaxShipOnScreen = 30;

        #endregion

        #region Properties

        public bool HasMoreWaves
        {
            // With 3 queued waves, this is true while CurrentWave is 2 and false once it reaches
            // 3.
            get { return this._currWaves.Count > this.CurrentWave; }
        }

        public bool IsWaveActive
        {
            // A level stays active until the queue is exhausted and every registered ship is gone.
            get { return this.HasMoreWaves || this._shipsOnScreen > 0; }
        }

        /// <summary>
        /// Wave currently being spawned
        /// </summary>
        public int CurrentWave { get; private set; }

        /// <summary>
        /// Number of total waves
        /// </summary>
        public int TotalWaves
        {
            get { return this._currWaves.Count; }
        }

        /// <summary>
        /// Number of ships currently on screen
        /// </summary>
        public int ShipsOnScreen
        {
            get { return this._shipsOnScreen; }
        }

        /// <summary>
        /// Current wave configuration
        /// </summary>
        public WaveConfiguration WaveConfiguration { get; set; }

        public bool IsCurrWaveBoss { get; set; }

        #endregion

        #region Events

        public event WaveEventHandler WaveDestroyed;

        public event WaveEventHandler WaveLaunched;

        public event SpacecraftEventHandler PlayerDestroyedSpacecraft;

        public event SpacecraftEventHandler AnyDestroyedSpacecraft;

        public event SpacecraftViewEventHandler PlayerDestroyedSpacecraftView;        
        #endregion
        
        #region Injections

        [Inject]
        public SpawnController SpawnController { get; set; }

        [Inject]
        public SpacecraftMapper SpacecraftMapper { get; set; }
        
        [Inject]
        public SpacecraftTookDamageSignal SpacecraftTookDamageSignal
        {
            get;
            set;
        }        
        #endregion

        #region Public methods

        /// <summary>
        /// Starts the wave and deploys the first wave
        /// </summary>
        /// <param name="wave">Wave configuration</param>
        public void Start(WaveConfiguration wave)
        {
            this._isEnabled = true;
            this._timerRun++;
            this.WaveConfiguration = wave;
            this._shipsOnScreen = this.CurrentWave = 0;

            this._waves.Clear();
            this._spacecraftsWaves.Clear();

            if (wave.Waves == null)
            {
                wave.Waves = new List<IFormationSpawner>();
            }

            this._currWaves = wave.Waves.Select(s => new Wave(s)).ToList();

            // With no waves, WaveDestroyed fires at once with a null wave, and nothing is deployed
            // or timed.
            if (this._currWaves.Count == 0)
            {
                this.OnWaveDestroyed(null);
                return;
            }

            this.DeployWave();

            // A zero MaximumTimeBetweenWaves turns off timed deployment, so waves then come only
            // from kills and the minimum-ships rule.
            if (this.WaveConfiguration.MaximumTimeBetweenWaves != TimeSpan.Zero)
            {
                Coroutiner.StartCoroutine(this.LaunchWaveAfterSomeTime());
            }

            this._lastKillByPlayer = this._lastDesErr = this._lastDes = DateTime.Now;
        }

        /// <summary>
        /// Appends to the queue without deploying it, which makes HasMoreWaves true again if the
        /// queue was exhausted.
        /// </summary>
        public void AttachWave(IFormationSpawner s)
        {
            var wave = new Wave(s);
            this._currWaves.Add(wave);
        }

        /// <summary>
        /// Deploys wave after seconds number of seconds
        /// </summary>
        /// <param name="time">Seconds delay</param>
        public IEnumerator DeployWaveAfter(float time)
        {
            // The caller must start this as a Unity coroutine, or nothing is deployed.
            yield return new WaitForSeconds(time);
            this.DeployWave();
        }

        /// <summary>
        /// Spawn next wave, repeat while there is waves to spawn
        /// </summary>
        public IEnumerator LaunchWaveAfterSomeTime()
        {
            // Captures the generation number of the Start that launched this loop.
            var run = this._timerRun;
            do
            {
                yield return new WaitForSeconds((float)this.WaveConfiguration.MaximumTimeBetweenWaves.TotalSeconds);

                // A Start called during the wait has changed the generation, so this old loop
                // ends.
                if (run != this._timerRun)
                {
                    yield break;
                }

                if (this.HasMoreWaves)
                {
                    // HasMoreWaves is checked again after the wait because kills may have deployed
                    // the remaining waves in the meantime.
                    this.DeployWave();
                }

            } while (this.HasMoreWaves);
        }

        /// <summary>
        /// Signals death of spacecraft
        /// </summary>
        public void SpacecraftDestroyed(Spacecraft spacecraft, bool destroyedByPlayer = true)
        {
            // Ships that are unregistered, whether already destroyed or never attached, change no
            // counts. A repeated report of the same ship therefore cannot lower the counts twice.
            if (!this._spacecraftsWaves.ContainsKey(spacecraft))
            {
                this._lastDesErr = DateTime.Now;
                Debug.Log("Null Ship "  + this._shipsOnScreen + "ShipName"+ spacecraft.Name);
                this.EnsureShipsOnScreen();
                return;
            }

            this._lastKill = spacecraft;
            this._lastDes = DateTime.Now;
            this._shipsOnScreen--;
            this._shipsOnScreen = Math.Max(this._shipsOnScreen, 0);

            if (destroyedByPlayer)
            {
                this._lastKillByPlayer = DateTime.Now;
                this._lastKillByPlayerShip = spacecraft;
            }

            var wave = this._spacecraftsWaves[spacecraft];

            this._spacecraftsWaves.Remove(spacecraft);

            // For example, in a wave of 5 the fifth kill drops this count to 0, which triggers the
            // block below.
            this._waves[wave]--;

            // All of the wave is destroyed
            if (this._waves[wave] == 0)
            {
                // Once the wave is removed, AddSpacecraftToWave rejects ships aimed at it. The
                // next deployment then pulls a new queued wave.
                this._waves.Remove(wave);
                this.OnWaveDestroyed(wave);
                this.DeployWave();
            }

            if (destroyedByPlayer)
            {
                this.OnPlayerDestroyedSpacecraft(spacecraft);

                // The view event fires only while the mapper still holds a view for the ship.
                if (this.SpacecraftMapper.Views.ContainsKey(spacecraft))
                {
                    this.OnPlayerDestroyedSpacecraftView(SpacecraftMapper.Views[spacecraft]);
                }
            }

            this.OnAnyDestroyedSpacecraft(spacecraft);

            // Runs after all bookkeeping, so the top-up check sees the reduced count.
            this.EnsureShipsOnScreen();
        }

        public bool SpacecraftIsAlive(Spacecraft spacecraft)
        {
            return this._spacecraftsWaves.ContainsKey(spacecraft);
        }

        public IEnumerable<Spacecraft> GetCurrentSpacecrafts()
        {
            // Returns a snapshot copy, so callers can destroy ships while iterating over it.
            return this._spacecraftsWaves.Keys.ToList();
        }

        #endregion

        #region Protected methods

        protected virtual void OnWaveDestroyed(Wave wave)
        {
            var handler = this.WaveDestroyed;
            if (handler != null)
            {
                handler(wave);
            }
        }

        protected virtual void OnWaveLaunched(Wave wave)
        {
            var handler = this.WaveLaunched;
            if (handler != null)
            {
                handler(wave);
            }
        }

        public void Disable()
        {
            this._isEnabled = false;
        }

        protected virtual void OnPlayerDestroyedSpacecraft(Spacecraft spacecraft)
        {
            // Logs every player kill before listeners are notified.
            Log.Instance.SpacecraftDestroyed(spacecraft);

            var handler = this.PlayerDestroyedSpacecraft;
            if (handler != null)
            {
                handler(spacecraft);
            }
        }

        protected virtual void OnAnyDestroyedSpacecraft(Spacecraft wave)
        {
            var handler = this.AnyDestroyedSpacecraft;
            if (handler != null)
            {
                handler(wave);
            }
        }

        protected virtual void OnPlayerDestroyedSpacecraftView(SpacecraftView view)
        {
            var handler = this.PlayerDestroyedSpacecraftView;
            if (handler != null)
            {
                handler(view);
            }
        }
        #endregion
        
        #region Private methods

        public void DeployWave(Wave wave, bool reportWave = true)
        {
            // The wave is entered with a count of 0 before its ships are added, because
            // AddSpacecraftToWave accepts ships only for waves with an entry. Dictionary.Add
            // throws if the wave already has one.
            this._waves.Add(wave, 0);

            foreach (Spacecraft spacecraft in wave)
            {
                this.AddSpacecraftToWave(wave,spacecraft);
            }

            this._currWave = wave;
            // Ships are registered before Spawn runs.
            wave.Spawn();

            // The delayed boss path passes false because it already raised WaveLaunched before its
            // wait.
            if (reportWave)
            {
                this.OnWaveLaunched(wave);
            }
        }

        public void DeployBossWave()
        {
            this.DeployWave(this._currWave);
        }

        public void AttachToWave(Spacecraft spacecraft)
        {
            this.AddSpacecraftToWave(this._currWave, spacecraft);
        }

        /// <summary>
        /// Returns false and changes nothing when the wave has no entry. Dictionary.Add throws if
        /// the spacecraft is already mapped.
        /// </summary>
        private bool AddSpacecraftToWave(Wave wave, Spacecraft spacecraft)
        {
            if (!this._waves.ContainsKey(wave))
                return false;

            this._spacecraftsWaves.Add(spacecraft, wave);
            this._waves[wave]++;
            this._shipsOnScreen++;
            return true;

        }

        public void DeployWave()
        {
            // An endless level with an exhausted queue raises WaveDestroyed(null) on every call
            // and then returns below.
            if (this.WaveConfiguration.LevelDetails.IsEndless && !this.HasMoreWaves)
            {
                this.OnWaveDestroyed(null);
            }

            if (!this.HasMoreWaves || !this._isEnabled)
                return;

            // The post-increment reads the old index, so afterwards CurrentWave counts the waves
            // pulled. After the first wave it equals 1, which the ship-unlock test below checks.
            Wave targWave = this._currWaves.ElementAt(this.CurrentWave++);

            this.IsCurrWaveBoss = targWave.HasBoss();

            // Boss waves, and the first wave of a ship-unlock level, take the delayed path.
            if (this.IsCurrWaveBoss || (this.WaveConfiguration.LevelDetails.IsShipUnlock && this.CurrentWave == 1))
            {
                // _currWave is set now, but until the delayed deploy creates the wave's entry,
                // AddSpacecraftToWave rejects ships added to it.
                this._currWave = targWave;
                Coroutiner.StartCoroutine(this.DeployBossWave(targWave));
            }
            else
            {
                this.DeployWave(targWave);
            }
        }

        /// <summary>
        /// Announces the wave, waits _bossDelay seconds, then deploys it without announcing it a
        /// second time.
        /// </summary>
        private IEnumerator DeployBossWave(Wave wave)
        {
            this.OnWaveLaunched(wave);
            yield return new WaitForSeconds(_bossDelay);
            this.DeployWave(wave, false);
        }

        public SpacecraftView AttachToCurrentWaveAndSpawn(Spacecraft spacecraft)
        {
            // Checks the cap before registering, so a rejected ship leaves the counts unchanged.
            if (this._shipsOnScreen > MaxShipOnScreen)
            {
                return null;
            }

            // Spawns only when the current wave is still registered, and returns null otherwise.
            if (this.AddSpacecraftToWave(this._currWave, spacecraft))
            {
                return this.SpawnController.SpawnEnemy(spacecraft);
            }

            return null;
        }

        public BabushkaView AttachBabushkaToCurrentWaveAndSpawn(Babushka babushka)
        {
            // The Babushka is spawned without being registered, so it affects no counts and no
            // wave completion.
            return this.SpawnController.SpawnBabuhska(babushka);
        }

        /// <summary>
        /// The given wave's ships are counted under _currWave rather than their own wave, and the
        /// given wave never gets an entry in _waves.
        /// </summary>
        public void AttachWave(Wave wave)
        {
            foreach (Spacecraft spacecraft in wave)
            {
                this.AddSpacecraftToWave(this._currWave, spacecraft);
            }

            wave.Spawn();
        }

        /// <summary>
        /// Deploys wave if spacecrafts count is lower than configuration
        /// </summary>
        private void EnsureShipsOnScreen()
        {
            // No top-up happens once the queue is exhausted.
            if (!this.HasMoreWaves)
                return;

            // For example, with a minimum of 5 and 3 ships on screen, one more wave is pulled.
            if (this.WaveConfiguration.MinimumShipsOnScreen > this._shipsOnScreen)
            {
                this.DeployWave();
            }
        }

        /// <summary>
        /// Ends current wave
        /// </summary>
        public void EndCurrentWave()
        {
            // ToList snapshots the matching pairs because SpacecraftDestroyed removes them from
            // the dictionary inside this loop. The ships are reported as not destroyed by the
            // player.
            foreach (KeyValuePair<Spacecraft, Wave> pair in this._spacecraftsWaves.Where(w => w.Value == this._currWave).ToList())
            {
                this.SpacecraftDestroyed(pair.Key, false);
            }
        }

        /// <summary>
        /// Destroys filtered spaceships
        /// </summary>
        public void DestroySpacecrafts(Func<Spacecraft, bool> pred, bool destroyedByPlayer = false, bool dealDamage = false)
        {
            // Only ships of the current wave that also match pred are selected, and they are
            // snapshotted for the same reason as in EndCurrentWave.
            foreach (KeyValuePair<Spacecraft, Wave> pair in this._spacecraftsWaves.Where(w => w.Value == this._currWave && pred(w.Key)).ToList())
            {
                if (dealDamage)
                {
                    // Sends damage equal to the ship's full health through the signal.
                    this.SpacecraftTookDamageSignal
                        .Dispatch(new DamageInfo { Damage = pair.Key.Health, Target = pair.Key });

                }

                // When damage was dealt, handling it may already have unregistered the ship, so
                // only ships still mapped are reported.
                if (!dealDamage || this._spacecraftsWaves.ContainsKey(pair.Key))
                {
                    this.SpacecraftDestroyed(pair.Key, destroyedByPlayer);
                }
            }
        }
        #endregion
    }
}
