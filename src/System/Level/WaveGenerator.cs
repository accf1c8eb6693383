/*
 * Builds the wave list for a level from the injected formation factories and turns it into
 * spawners. After injection, Initialize sorts the factories into level, unlock, wildcard and boss
 * sets keyed by minimum level, and records the lowest and highest level key. GenerateLevel picks
 * factories by level kind (final boss, boss, ship unlock or ordinary) and falls back to a fixed
 * interval when nothing matches. It then creates a spawner from each factory with normal or lost
 * options and may wrap spawners with wildcard formations. Bosses handed out during a run are
 * remembered until CleanUpRunState, and AddOtherBoss can later merge a second boss into a boss
 * wave.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Level.FormationFactories;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Slam;
using Assets.Scripts.Unity.Helpers;
using strange.extensions.injector.api;
using UnityEngine;
using Random = UnityEngine.Random;
using Assets.Scripts.Scenes.Levels.Views;

#endregion

namespace Assets.Scripts.System.Level
{
    public class WaveGenerator
    {
		/// <summary>
		/// Two boss names that may appear together, plus the value AddOtherBoss passes as the first
		/// argument of FormationSpawnComposite, the same slot that takes a wildcard's SpawnDelay.
		/// </summary>
		private class BossBossFormation
		{
			public string Boss1 {get;set;}
			public string Boss2 {get;set;}
			public float Time {get;set;}

			public BossBossFormation(string boss1, string boss2, float time)
			{
				this.Boss1 = boss1;
				this.Boss2 = boss2;
				this.Time = time;
			}


			public bool BossIsPresent(string boss) 
			{
				return boss == this.Boss1 || boss == this.Boss2;
			}

			/// <summary>
			/// Returns Boss2 when the name matches Boss1 and Boss1 otherwise, so a pair of the same
			/// boss yields that same name.
			/// </summary>
			public string GetOther(string bossName) 
			{
				return bossName == this.Boss1 ? this.Boss2 : this.Boss1;
			}
		}
        #region Properties

        [Inject]
        public List<IFormationFactory> Formations { get; set; }
		
		[Inject]
		public StellarNetController StellarNetController { get; set; }

		[Inject]
		public MetricsController MetricsController { get; set; }
        [Inject]
        public MetadataController MetadataController { get; set; }

        #endregion
        private readonly WaveGenConfiguration _waveGenConfiguration = new WaveGenConfiguration();
	    /// <summary>
	    /// Boss factories already returned by the no-argument GetBoss overload in this run; that
	    /// overload skips them until CleanUpRunState clears the list.
	    /// </summary>
	    private readonly List<IFormationFactory> _usedBossFormations = new List<IFormationFactory>();
        /// <summary>
        /// These three maps are keyed by MinLevel and filled once by Initialize.
        /// </summary>
        private ListDictionary<int, IFormationFactory> _levelFormations;
	    private ListDictionary<int, IFormationFactory> _unlockFormations;
        private ListDictionary<int, IWildcardFormationFactory> _wildCardFormations;
        private List<IBossFormationFactory> _bossFormations;
        /// <summary>
        /// Highest and lowest MinLevel among level formations; GetFormationsForOffset clamps every
        /// interval to this range.
        /// </summary>
        private int _maxLevel;
        private int _minLevel;
	    /// <summary>
	    /// Pairings searched by AddOtherBoss, matched by name; one boss can appear in several pairs
	    /// and on either side.
	    /// </summary>
	    private readonly BossBossFormation[] _bossesWithBossesFormations = 
	    {
		    new BossBossFormation( "Space Winner", "Space Winner", 4f ),
		    new BossBossFormation( "Space Winner", "Babushka", 3f ),
		    new BossBossFormation( "Space Winner", "Homunculus", 3f ),
		    new BossBossFormation( "Babushka", "Babushka", 3f ),
		    new BossBossFormation( "Babushka", "Gilgamesh", 3f ),
		    new BossBossFormation( "Bally", "Bally", 5f ),
		    new BossBossFormation( "Bally", "Space Winner", 5f ),
		    new BossBossFormation( "Gilgamesh", "Gilgamesh", 2f ),
		    new BossBossFormation( "HoberMallow", "Gilgamesh", 10f ),
		    new BossBossFormation( "TheHive", "Space Winner", 5f )
	    };
        /// <summary>
        /// Runs after injection, so Formations is already set; the rest of the class relies on the
        /// maps and level bounds set here.
        /// </summary>
        [PostConstruct]
        public void Initialize()
        {
			var bossFormations = Formations.Where(f => f is IBossFormationFactory).ToList();
			var unlocks = Formations.Where (f => f is IUnlockSpacecraftFormationFactory).ToList();
			var wildCards = Formations.Where (f => f is IWildcardFormationFactory).ToList();

            _levelFormations = new ListDictionary<int, IFormationFactory>();
            _unlockFormations = new ListDictionary<int, IFormationFactory> ();
            _wildCardFormations = new ListDictionary<int, IWildcardFormationFactory> ();

            // Level formations are whatever is left after removing the boss, unlock and wildcard
            // sets, so a factory that implements any of those interfaces is never a level
            // formation.
            AddFormationsToDict(_levelFormations, Formations.Except(bossFormations).Except(unlocks).Except(wildCards));
            AddFormationsToDict(_unlockFormations, unlocks);
            AddFormationsToDict(_wildCardFormations, wildCards.Cast<IWildcardFormationFactory> ());

            // Max and Min throw on an empty sequence, so at least one level formation whose
            // MinLevel is not NoLevel must be injected.
            _maxLevel = _levelFormations.Max(formation => formation.Key);
            _minLevel = _levelFormations.Min(formation => formation.Key);
            _bossFormations = bossFormations.Cast<IBossFormationFactory>().ToList();
        }

        /// <summary>
        /// Drops factories whose MinLevel is NoLevel and adds one group per distinct MinLevel, so
        /// each key is added once per call.
        /// </summary>
        private void AddFormationsToDict<T>(ListDictionary<int, T> dict, IEnumerable<T> formations) where T : IFormationFactory
        {
            var validFormations = formations.Where(f => f.MinLevel != FormationHelpers.NoLevel).GroupBy(f => f.MinLevel);
            foreach (var validFormation in validFormations)
            {
                dict.Add(validFormation.Key, validFormation);
            }
        }

        /// <summary>
        /// Unique mode is used for ordinary levels. The default mode, used by unlock levels, simply
        /// takes the wave count from InfiniteShuffle of the matching formations.
        /// </summary>
        public List<IFormationFactory> GetWaves(LevelGenerationOptions genOptions, ListDictionary<int, IFormationFactory> targetFormations, bool unique = false)
        {
			var formations = GetFormationsForOffset (genOptions.FormationLevelInterval, targetFormations).ToList();
			var numberOfWaves = _waveGenConfiguration.GetNrOfWaves(genOptions.Level, genOptions.Difficulty);
            if (!unique)
            {
                return GetFormations(formations, numberOfWaves);
            }
			                      
			var selectedFormations = formations.UniqueShuffle().Take(numberOfWaves).ToList();
			                      
			                      //there can only be one miner per battle
			var miners = selectedFormations.Where(f => f.GetType().Name.ToLower().Contains("miner")).ToList();
			
			// Keeps the first miner in selection order and removes the rest. A miner is any type
			// whose lower-cased name contains "miner".
			foreach (var miner in miners.Skip(1))
			{
				selectedFormations.Remove(miner);
			}
			
			// Example: with 4 waves wanted and 2 miners selected, one is removed and one non-miner
			// formation is appended to bring the count back to 4.
			if (selectedFormations.Count != numberOfWaves) //replace removed miners
			{
				selectedFormations.AddRange (formations.Distinct().Where(f => !f.GetType().Name.ToLower().Contains("miner")).Take(numberOfWaves - selectedFormations.Count));
			}
			
			return selectedFormations;
        }
        
        /// <summary>
        /// Aims for the boss whose MinLevel is one above the number of boss types defeated; with 2
        /// defeated it looks for MinLevel 3. If no boss has that MinLevel, it falls back to an
        /// ordinary boss pick.
        /// </summary>
        private List<IFormationFactory> GetFinalBoss(LevelGenerationOptions genOptions)
        {
            int nextBossFormationLevel = StellarNetController.GetNrOfTypesBossesDefeated () + 1;
            var formation = _bossFormations.FirstOrDefault (f => f.MinLevel == nextBossFormationLevel);
            
            if (formation == null)
            {
                // 	If for some weird reason we have defeated more bosses than defined types, generate another random boss
                return GetBoss(genOptions);
            } 
            
            return new List<IFormationFactory> { formation };
            
        }
        //get a boss, this takes into account nr of bosses defeated
        private List<IFormationFactory> GetBoss(LevelGenerationOptions genOptions)
        {
            // Eligible bosses are those not yet used this run whose MinLevel does not exceed the
            // number of boss types defeated.
            var boss = _bossFormations.Except (_usedBossFormations.Cast<IBossFormationFactory> ())
                .Where(b => b.MinLevel <= StellarNetController.GetNrOfTypesBossesDefeated())
                .UniqueShuffle()
                .FirstOrDefault();
            
            // When nothing is eligible, any boss may be chosen, including used or higher-level
            // ones; First throws if no boss factories exist.
            if (boss == null)
            {
                boss = _bossFormations.Shuffle().First();
            }
            
            var formations = new List<IFormationFactory>
            {
                boss
            };
            
            _usedBossFormations.AddRange (formations);

            return formations;
        }

        /// <summary>
        /// The order of steps matters here. Factories are chosen first, then reordered, then turned
        /// into spawners, and only then wrapped with wildcards, which need finished spawners.
        /// </summary>
        public WaveConfiguration GenerateLevel(LevelDetails levelDetails, Spacecraft playerShip, SceneryType sceneryType, bool attachText = false)
        {
			GameDifficulty difficulty = MetricsController.Metrics.OptionsData.Difficulty;
			Interval interval = _waveGenConfiguration.GetLevelDifficultyInterval(levelDetails.Difficulty, playerShip.RelativePower, difficulty);
			LevelGenerationOptions genOptions = new LevelGenerationOptions(levelDetails, _minLevel, _maxLevel)
			{
				PlayerSpacecraft = playerShip,
				FormationLevelInterval = interval,
				Difficulty = difficulty
			};
			
			// This option forces every wave to be created with lost options, boss levels included.
			if(MetricsController.Metrics.OptionsData.LostFormations)
				genOptions.IsLostFormation = true;
			
			var waveList = new List<IFormationFactory>();
			
			if (levelDetails.IsFinalBoss)
				waveList = GetFinalBoss(genOptions);
			else if (levelDetails.IsBoss)
				waveList = GetBoss(genOptions);
			else if (levelDetails.IsShipUnlock)
				waveList = GetUnlockWaves(genOptions, levelDetails);
			else
				waveList = GetWaves(genOptions, _levelFormations, true);
			
			if (waveList.Count == 0)
            {
                Debug.LogFormat("NO FORMATIONS FOUND FOR INTERVAL [{0} - {1}] for level {2}", interval.Start, interval.End, levelDetails.Difficulty);
				int numberOfWaves = _waveGenConfiguration.GetNrOfWaves(genOptions.Level, genOptions.Difficulty);
				// The fallback uses [1, 1] when the computed interval ends at or below zero and
				// [7, 20] otherwise. This replaced interval is also the one used for wildcards
				// below.
				interval = interval.End <= 0 ? (new Interval() { Start = 1, End = 1 }) : (new Interval() { Start = 7, End = 20 });
				waveList = GetFormations(GetFormationsForOffset(interval, _levelFormations), numberOfWaves);
            }

            if (attachText)
            {
                // First throws if no RandomTextFormation factory was injected.
                waveList.Add(Formations.First(f => f is RandomTextFormation));
            }
            // This check runs after the text formation is appended, so with attachText the wave
            // examined is that text formation. A miner found last is moved to the front.
            if (!levelDetails.IsEndless)
            {
                var lastWave = waveList.Last();
                var lastWaveName = lastWave.GetType().Name.ToLower();
                if (lastWaveName.Contains("miner"))
                {
	                waveList.Remove(lastWave);
                    waveList.Insert(0, lastWave);
                }
            }

            Log.Instance.LogFormations(waveList);

            var formationList = new List<IFormationSpawner>();
	        int bossesDefeatedCount = StellarNetController.GetNrOfTypesBossesDefeated ();
			// Lost waves use these options, which copy the level settings but pass 0 for both
			// level bounds and set IsLostFormation.
			var lostGenOptions = new LevelGenerationOptions(genOptions.LevelDetails, 0, 0)
			{
				Difficulty = genOptions.Difficulty,
				FormationLevelInterval = genOptions.FormationLevelInterval,
				IsLostFormation = true,
				PlayerSpacecraft = genOptions.PlayerSpacecraft,
				
			};
			
			var logsb = new StringBuilder();
            foreach (var waveFormation in waveList)
            {
				var lostProb = GetLostFormationProb(bossesDefeatedCount);
				// Ordinary levels roll each wave separately against GetLostFormationProb; boss and
				// final-boss levels are lost only when the option forces it.
				if (genOptions.IsLostFormation || (!levelDetails.IsBossOrFinal && RandomHelpers.GetRandomBool(lostProb)))
				{
					logsb.Append("[Lost] " + waveFormation.GetType()).Append('\n');
					formationList.Add(waveFormation.Create(lostGenOptions));	
				}
				else
				{
					formationList.Add (waveFormation.Create(genOptions));	
					logsb.Append(waveFormation.GetType()).Append('\n');
				}
            }

	        Debug.Log(logsb.ToString());
            

            if (!levelDetails.IsBossOrFinal)
            {
                // Each wildcard in range rolls its own Probability. On success, one existing
                // spawner picked through Shuffle().First() is removed and re-added at the end as a
                // composite with the wildcard, so later wildcards can wrap an existing composite.
                var wildCardFormations = GetFormationsForOffset(interval, _wildCardFormations);
                foreach (var wildCard in wildCardFormations)
                {
                    if (RandomHelpers.GetRandomBool(wildCard.Probability))
                    {
	                    var baseFormation = formationList.Shuffle().First ();
	                    formationList.Remove (baseFormation);

                        formationList.Add (new FormationSpawnComposite(
							wildCard.SpawnDelay,
							baseFormation,
							wildCard.Create(genOptions)
						));
                    }
                }
            }

            return new WaveConfiguration
            {
                MinimumShipsOnScreen = 1,
                Waves = formationList,
                LevelGenerationOptions = genOptions,
                LevelDetails = levelDetails
            };
        }
		
	    /// <summary>
	    /// Maps the defeated boss-type count to a lost chance. For example, 3 gives 0.03, while 8
	    /// or more, or any negative count, falls to the default of 0.2.
	    /// </summary>
	    private static float GetLostFormationProb(int bossCount)
	    {
		    var prob = 0f;
		    switch (bossCount)
		    {
			    case 0:
				    prob = 0f;
				    break;
			    case 1:
			    case 2:
				    prob = 0.01f;
				    break;
			    case 3:
				    prob = 0.03f;
				    break;
			    case 4:
			    case 5:
				    prob = 0.05f;
				    break;
			    case 6:
				    prob = 0.1f;
				    break;
			    case 7:
				    prob = 0.15f;
				    break;
			    default:
				    prob = 0.2f;
				    break;
		    }

		    return prob;
	    }
		
		
		
		/// <summary>
		/// Every unlock factory's OverrideEnemyName is set to the next spacecraft to unlock, or to
		/// the player's ship name when there is none. This change stays on the shared factories
		/// after the call.
		/// </summary>
		private List<IFormationFactory> GetUnlockWaves (LevelGenerationOptions genOptions, LevelDetails details)
		{
			var spacecraftToOverride = StellarNetController.GetNextSpacecraftToUnlock ();
			var overrideName = spacecraftToOverride != null ? spacecraftToOverride.Name : genOptions.PlayerSpacecraft.Name;

			// Cast throws InvalidCastException if any unlock factory does not derive from
			// FormationFactoryHelpersBase.
			foreach (FormationFactoryHelpersBase formationFactory in _unlockFormations.Values.SelectMany(s => s).Cast<FormationFactoryHelpersBase> ())
			{
				if (formationFactory.FormationConfiguration == null)
				{
					formationFactory.FormationConfiguration = new FormationConfiguration ();
				}

				formationFactory.FormationConfiguration.OverrideEnemyName = overrideName;
			}
			
			// The chosen name is also stored on the level details as Metadata.
			details.Metadata = overrideName;
			
			List<IFormationFactory> waves = GetWaves (genOptions, _unlockFormations);

			// When no unlock formation falls inside the interval, the waves are drawn from all
			// unlock formations regardless of level.
			if (waves.Count == 0)
			{
				waves = GetFormations (_unlockFormations.Values.SelectMany (f => f), _waveGenConfiguration.GetNrOfWaves (genOptions.Level, genOptions.Difficulty));
			}
							
			return waves;
		}

        private static List<IFormationFactory> GetFormations(IEnumerable<IFormationFactory> formations, int nrOfWaves)
        {
            return formations.InfiniteShuffle().Take(nrOfWaves).ToList();
        }

        /// <summary>
        /// The interval is clamped to the known level range. With bounds 1 and 10 and an interval
        /// of 7 to 20, keys 7 through 10 are included.
        /// </summary>
        private IEnumerable<T> GetFormationsForOffset<T>(Interval levelOffset, ListDictionary<int, T> formations) where T : IFormationFactory
        {
            float min = Math.Max(_minLevel, levelOffset.Start);
            float max = Math.Min(_maxLevel, levelOffset.End);
            
            return formations.Where(f => f.Key >= min && f.Key <= max).SelectMany(f => f.Value);
        }

        /// <summary>
        /// Must be called between runs, otherwise used bosses stay excluded from GetBoss.
        /// </summary>
        public void CleanUpRunState()
        {
			this._usedBossFormations.Clear ();
        }
		
		/// <summary>
		/// Looks for the first Boss-type spacecraft in the first wave (First throws if there is
		/// none) and tries the matching pairs in UniqueShuffle order. The first partner that is
		/// found replaces all waves with a single composite of the old first wave and the new boss.
		/// Returns false when no partner is eligible.
		/// </summary>
		public bool AddOtherBoss (WaveConfiguration waveConfig)
		{
			var bossInPreviousWave = waveConfig.Waves.First().GetSpacecrafts().First( s => s.Type == SpacecraftType.Boss);
			var bossName = bossInPreviousWave.Name;
			
			// The spacecraft name may lack the space used in the pairing table, so it is converted
			// before matching.
			if (bossInPreviousWave.Name == "SpaceWinner")
			{
				bossName = "Space Winner";
			}
			var bossesWithBosses = _bossesWithBossesFormations.Where( b => b.BossIsPresent(bossName)).UniqueShuffle();

			foreach (var bossFormation in bossesWithBosses)
			{
				var bossCopy = this.GetBoss(bossFormation.GetOther(bossName));
			
				if (bossCopy != null)
				{
					var otherBoss = bossCopy.Create(waveConfig.LevelGenerationOptions);
					// The first wave is read before Clear runs, so the composite keeps it while
					// every other wave is discarded.
					var formationList = new FormationSpawnComposite(bossFormation.Time, waveConfig.Waves.First(), otherBoss);
					
					waveConfig.Waves.Clear();
					waveConfig.Waves.Add(formationList);
	
					return true;
				}
			}
			
			return false;
		}
        
        /// <summary>
        /// Returns null when no boss has this BossName or its MinLevel exceeds the number of boss
        /// types defeated.
        /// </summary>
        private IFormationFactory GetBoss(string name)
        {
            return _bossFormations
                .Where(b => b.MinLevel <= StellarNetController.GetNrOfTypesBossesDefeated())
                .FirstOrDefault(b => b.BossName == name);
        }
    }

}
