/*
 * Keeps a player's persistent statistics: deaths, kills by enemy and boss name, per-spacecraft
 * usage, play time and boss kills, unlocked spacecraft, wave records, held cartridges and streaks
 * of levels finished without losing health. Spawn has to come before Clear and before any boss
 * kill. It sets the Current spacecraft, the start health and the spawn time that Clear compares
 * against, and it creates the per-spacecraft entry that ReportTime and KillBoss index into.
 * RunEnded resets the run flag, so the next Spawn counts a new run. PlayerSpacecraftsMetrics is a
 * dictionary keyed by spacecraft name that holds those per-craft records.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Newtonsoft.Json;

namespace Assets.Scripts.System.Slam.Model
{
    /// <summary>
    /// Change notification is raised for Deaths and the two no-damage counters, and only when their
    /// value actually changes; the other properties are plain auto properties.
    /// </summary>
    public class PlayerMetrics : ObservableObject
    {
        private int _deaths;
        public const string DeathsPropertyName = "Deaths";

        public const string CurrentNumberOfLevelsWithoutLosingHpPropertyName = "CurrentNumberOfLevelsWithoutLosingHp";
        private int _currentNumberOfLevelsWithoutLosingHp;

        private int _levelsWithoutLosingHp;
        public const string LevelsWithoutLosingHpPropertyName = "LevelsWithoutLosingHp";

        /// <summary>
        /// Only Spawn sets this; it is excluded from JSON, so a loaded instance holds the default
        /// value until the next spawn.
        /// </summary>
        [JsonIgnore]
        public DateTime TimeSpawned;

        /// <summary>
        /// Health captured at Spawn; Clear treats the level as undamaged only if health still
        /// equals this exactly.
        /// </summary>
        private float _startHealth;
        private List<Cartdridge> _availableCartridges;
        /// <summary>
        /// True until the first Spawn of a run, so only that spawn increments the craft's Runs
        /// count; RunEnded sets it back to true.
        /// </summary>
        private bool _newRun = true;

        public PlayerMetrics()
        {
            KillTable = new EventCounter();
            SpacecraftRelatedMetrics = new PlayerSpacecraftsMetrics();
            BossKillTable = new EventCounter();

            UnlockedSpacecrafts = new ObservableList<string>();
        }

        public int Deaths
        {
            get { return _deaths; }
            set
            {
                if (_deaths == value) return;
                _deaths = value;
                RaisePropertyChanged(DeathsPropertyName);
            }
        }
        public EventCounter KillTable { get; set; }

        public EventCounter BossKillTable { get; set; }

        public PlayerSpacecraftsMetrics SpacecraftRelatedMetrics { get; set; }

        public ObservableList<string> UnlockedSpacecrafts { get; set; }

        public int MaxWave { get; set; }

        public int WaveEasy { get; set; }

        public int WaveNormal { get; set; }

        public int WaveHard { get; set; }

        public List<Cartdridge> AvailableCartridges
        {
            // Created on first read, so a null list left by deserialization or by the setter
            // becomes an empty list.
            get { return _availableCartridges ?? (_availableCartridges = new List<Cartdridge>()); }
            set { _availableCartridges = value; }
        }

        [JsonIgnore]
        public Spacecraft Current { get; private set; }

        [JsonIgnore]
        public bool PlayerDied { get; set; }

        public int CurrentNumberOfLevelsWithoutLosingHp
        {
            get { return _currentNumberOfLevelsWithoutLosingHp; }
            set
            {
                if (_currentNumberOfLevelsWithoutLosingHp == value) return;
                _currentNumberOfLevelsWithoutLosingHp = value;
                RaisePropertyChanged(CurrentNumberOfLevelsWithoutLosingHpPropertyName);
            }
        }

        public int LevelsWithoutLosingHp
        {
            get { return _levelsWithoutLosingHp; }
            set
            {
                if (_levelsWithoutLosingHp == value) return;
                _levelsWithoutLosingHp = value;
                RaisePropertyChanged(LevelsWithoutLosingHpPropertyName);
            }
        }

        [JsonIgnore]
        public bool NotDamagedOnCurrentLevel { get; private set; }

        /// <summary>
        /// Records the start state for the level and adds one usage to the craft's entry, plus one
        /// run if this is the first spawn since construction or since RunEnded.
        /// </summary>
        public void Spawn(Spacecraft player)
        {
            _startHealth = player.Health;
            Current = player;
            TimeSpawned = DateTime.Now;
            SpacecraftRelatedMetrics.Spawn(player, _newRun);
            _newRun = false;
        }

        /// <summary>
        /// Resets the current streak but keeps the lifetime LevelsWithoutLosingHp total; the death
        /// is counted through the setter, so observers are notified.
        /// </summary>
        public void Died(Spacecraft player)
        {
            Deaths++;
            PlayerDied = true;

            CurrentNumberOfLevelsWithoutLosingHp = 0;
            NotDamagedOnCurrentLevel = false;
        }

        /// <summary>
        /// Compares with exact float equality against the health captured at Spawn. Example: with
        /// streak 2 and total 5 and health unchanged, they become 3 and 6. Any difference,
        /// including health above the start value, resets only the streak to 0.
        /// </summary>
        private void HandlePlayerHealth(Spacecraft player)
        {
            NotDamagedOnCurrentLevel = false;
            if (player.Health == _startHealth)
            {
                CurrentNumberOfLevelsWithoutLosingHp++;
                LevelsWithoutLosingHp++;
                NotDamagedOnCurrentLevel = true;
            }
            else
            {
                CurrentNumberOfLevelsWithoutLosingHp = 0;
            }
        }

        /// <summary>
        /// Closes the current level. It clears the died flag, then, if a spacecraft was spawned,
        /// updates the no-damage counters and adds the time since spawn to that craft's PlayedTime.
        /// </summary>
        public void Clear()
        {
            PlayerDied = false;
            if (Current == null) return;
            HandlePlayerHealth(Current);
            SpacecraftRelatedMetrics.ReportTime(Current, DateTime.Now - TimeSpawned);
        }

        /// <summary>
        /// A boss kill goes to BossKillTable and to the boss table of the Current craft, which
        /// needs an earlier Spawn to have created its entry. Every other type goes to KillTable,
        /// keyed by the killed craft's name.
        /// </summary>
        public void Kill(Spacecraft s)
        {
            if (s.Type == SpacecraftType.Boss)
            {
                BossKillTable.Increment(s.Name);
                SpacecraftRelatedMetrics.KillBoss(Current, s);
            }
            else
            {
                KillTable.Increment(s.Name);
            }
        }

        public void Unlock(string name)
        {
            UnlockedSpacecrafts.Add(name);
        }

        /// <summary>
        /// Resets both streak counters and marks the next Spawn as the start of a new run; Deaths
        /// and the kill tables are kept.
        /// </summary>
        public void RunEnded()
        {
            _newRun = true;
            CurrentNumberOfLevelsWithoutLosingHp = 0;
            LevelsWithoutLosingHp = 0;
        }

        /// <summary>
        /// Merges by Equals. An existing equal cartridge absorbs the new Count (3 held plus 2 added
        /// gives 5). Otherwise the passed instance itself is stored, so later changes to it show up
        /// in the list.
        /// </summary>
        public void AddCartdridge(Cartdridge c)
        {
            var cart = AvailableCartridges.FirstOrDefault(cd => cd.Equals(c));
            if (cart != null)
            {
                cart.Count += c.Count;
            }
            else
            {
                AvailableCartridges.Add(c);
            }
        }

        /// <summary>
        /// Subtracts from the given instance and removes it once its count reaches zero or below,
        /// e.g. 2 minus 3 gives -1 and the cartridge is removed; the list removal matches by
        /// Equals.
        /// </summary>
        public void RemoveCountFromCartdridge(Cartdridge cartdridge, int activeCount)
        {
            cartdridge.Count -= activeCount;

            if (cartdridge.Count <= 0)
            {
                AvailableCartridges.Remove(cartdridge);
            }
        }
    }


    /// <summary>
    /// Per-spacecraft record: boss kills by boss name, number of spawns (Usages), accumulated
    /// PlayedTime and the number of runs started with this craft.
    /// </summary>
    public class PlayerSpacecraftMetric
    {
        public PlayerSpacecraftMetric()
        {
            BossesKillTable = new EventCounter();
        }

        public EventCounter BossesKillTable { get; set; }

        public int Usages { get; set; }

        public TimeSpan PlayedTime { get; set; }

        public int Runs { get; set; }
    }


    /// <summary>
    /// Keyed by spacecraft name; an entry exists only after Spawn has been called for that name.
    /// </summary>
    public class PlayerSpacecraftsMetrics : Dictionary<string, PlayerSpacecraftMetric>,
        global::System.ComponentModel.INotifyPropertyChanged
    {
        public void Spawn(Spacecraft s, bool newRun)
        {
            if (!ContainsKey(s.Name))
            {
                Add(s.Name, new PlayerSpacecraftMetric());
            }

            this[s.Name].Usages++;

            if (!newRun) return;
            this[s.Name].Runs++;
        }

        /// <summary>
        /// Throws if the name has no entry. With a debugger attached it breaks first, then rethrows
        /// the original exception.
        /// </summary>
        public void ReportTime(Spacecraft s, TimeSpan time)
        {
            try
            {
                this[s.Name].PlayedTime += time;
                OnPropertyChanged();
            }
            catch (Exception)
            {
                if (Debugger.IsAttached) Debugger.Break();
                throw;
            }
        }

        public void KillBoss(Spacecraft current, Spacecraft boss)
        {
            this[current.Name].BossesKillTable.Increment(boss.Name);
            OnPropertyChanged();
        }

        /// <summary>
        /// Returns 0 when the craft has no entry or when its boss table is null, empty or lacks the
        /// boss name.
        /// </summary>
        public int GetNrOfTimesThatBossWasKilled(Spacecraft spacecraft, string bossName)
        {
            if (!ContainsKey(spacecraft.Name)) return 0;
            var killTable = this[spacecraft.Name].BossesKillTable;
            if (killTable == null
                || killTable.Count == 0
                || !killTable.ContainsKey(bossName)) return 0;
            return killTable[bossName];
        }

        /// <summary>
        /// Returns null rather than throwing for an unknown name.
        /// </summary>
        public PlayerSpacecraftMetric Get(string name)
        {
            return ContainsKey(name) ? this[name] : null;
        }

        #region INotifyPropertyChanged

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passes an empty property name, which under the INotifyPropertyChanged convention means
        /// every property may have changed; Spawn does not raise it.
        /// </summary>
        [JetBrains.Annotations.NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged()
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new global::System.ComponentModel.PropertyChangedEventArgs(string.Empty));
        }

        #endregion
    }
}
