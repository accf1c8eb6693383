/*
 * Runs one play session over a generated graph of levels. GenerateGraph builds the map once per
 * run, clears perks and unlocked consumables, and scores every uncompleted point for boss,
 * merchant and ship-unlock odds based on the special levels one and two steps away. GenerateLevel,
 * MerchantLevel and GenerateForEndless each fill the static NextLevelConfiguration for the level
 * about to start. LevelEnded rescores only the type of special level just finished. RunEnded drops
 * the map and per-run state so the next GenerateGraph call builds a fresh one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.Scenes.Components.Ui.Model.Graphs;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Components;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Level;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.Slam;
using Assets.Scripts.System.Slam.Milestones;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Controllers
{
    public class LevelController : IDataController
    {
        public LevelController()
        {
            CompletedLevels = new List<GraphPoint<LevelDetails>>();
        }

        [Inject]
        public WaveGenerator WaveGenerator { get; set; }

        [Inject]
        public LevelComponentCollection LevelComponentCollection { get; set; }

        [Inject]
        public PlayerController PlayerController { get; set; }

        [Inject]
        public PerkController PerkController { get; set; }

        [Inject]
        public ConsumableController ConsumableController { get; set; }

        [Inject]
        public StellarNetController StellarNetController { get; set; }

        [Inject]
        public PerkContainer PerkContainer { get; set; }

        [Inject]
        public MissionController MissionController { get; set; }

        [Inject]
        public MetricsController MetricsController { get; set; }

        public Graph<LevelDetails> Map { get; private set; }

        /// <summary>
        /// Points are added when a level is entered, not when it is won; the list is replaced in
        /// the constructor and in Load, and emptied in RunEnded.
        /// </summary>
        public List<GraphPoint<LevelDetails>> CompletedLevels { get; private set; }

        public LevelGraphGenerator GraphGenerator { get; private set; }

        public int NrOfBosses { get; private set; }

        public int NrOfMerchants { get; private set; }

        /// <summary>
        /// Only MerchantLevel raises this, and only RunEnded resets it.
        /// </summary>
        public int NrOfMerchantVisits { get; private set; }

        public bool IsEndless { get; set; }

        public void Load()
        {
            CompletedLevels = new List<GraphPoint<LevelDetails>>();
        }

        public void Save()
        {
        }

        /// <summary>
        /// Static, so there is one slot shared by every LevelController. Each level-starting method
        /// overwrites it, LevelEnded reads its LevelDetails, and RunEnded sets it to null.
        /// </summary>
        public static LevelConfiguration NextLevelConfiguration;

        public void GenerateGraph()
        {
            // A map already exists for the current run, so calling this again keeps the same
            // graph; it is only rebuilt after RunEnded clears Map.
            if (Map != null)
            {
                return;
            }

            //Need to remove perks from the graph here
            PerkController.ClearPerks();

            //Need to remove the unlocked consumables so those pickups dont persist in boss levels
            ConsumableController.ClearUnlockedConsumables();

            // Allows one more boss than the number of boss types already defeated, capped by the
            // available bosses and then by 8. Merchants are capped at 5 before the cap of 8 is
            // applied. Example: 9 types defeated and 12 bosses available gives 10, then 5
            // merchants and 8 bosses.
            NrOfBosses = StellarNetController.GetNrOfTypesBossesDefeated()+1;

            NrOfBosses = Math.Min(NrOfBosses, StellarNetController.GetBosses().Count);
            NrOfMerchants = Math.Min(NrOfBosses, 5);
            NrOfBosses = Math.Min(NrOfBosses, 8);
            WaveGenerator.CleanUpRunState();

            Debug.LogFormat("Graph genera ting for {0} bosses", NrOfBosses);

            GraphGenerator = new LevelGraphGenerator();
            Map = GraphGenerator.GenerateGraph(NrOfBosses, NrOfMerchants, StellarNetController.CanUnlockShip() || StellarNetController.GetNextSpacecraftToUnlock() == null);

            // With no mask, every uncompleted point gets a new LevelProbabilities object, which
            // later masked refreshes depend on.
            RefreshGraphProbabilties();
            
            Log.Instance.RunStart(Map);

            MissionController.GenerateNewSetOfMissions();
            Log.Instance.ReportMissions(false, MissionController.CurrentMissions.ToArray());

        }

        private void PrintMapInfo()
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (var group in Map.GroupBy(m => m.Item.LevelType))
            {
                stringBuilder.AppendLine(String.Format("{0} - {1}",group.Key, group.Count()));
            }
            Debug.Log(stringBuilder);
        }

        public void RefreshGraphProbabilties(LevelType[] refreshMask = null)
        {
            if (Map == null)
            {
                return;
            }
            // Completed points keep whatever probabilities they last had.
            foreach (GraphPoint<LevelDetails> level in Map.Where(l=>!l.Item.Completed))
            {
                SetLevelAndChildrenProbabilities(level, refreshMask);
            }
        }

        private void SetLevelAndChildrenProbabilities(GraphPoint<LevelDetails> level, LevelType[] refreshMask = null)
        {
            // First ring: the point each of this level's connections leads to when followed from
            // this level.
            var level1Children = level.Connections.Select(c => c.GetChildPoint(level)).ToList();
            var level2Children = new List<GraphPoint<LevelDetails>>();
            foreach (var childLevel in level1Children)
            {
                level2Children.AddRange(childLevel.Connections.Select(c => c.GetChildPoint(childLevel)));
            }

            // Second ring: neighbours of the first ring, excluding the first ring and the level
            // itself, with duplicates removed. Only uncompleted special levels are kept, the same
            // filter the first ring gets on the next line.
            level2Children = level2Children.Except(level1Children).Except(new []{level}).Distinct().Where(l=>l.Item.IsSpecialLevel && !l.Item.Completed).ToList();
            SetProbabilties(level, level1Children.Where(l => l.Item.IsSpecialLevel && !l.Item.Completed).ToList(), level2Children, refreshMask);
        }

        private void SetProbabilties(
            GraphPoint<LevelDetails> level,
            List<GraphPoint<LevelDetails>> level1Children,
            List<GraphPoint<LevelDetails>> level2Children,
            LevelType[] refreshMask = null
            )
        {
            if (refreshMask == null)
            {
                // The new object must be assigned before the HandleEventLevels calls below,
                // because they read and update level.Item.LevelProbabilities.
                level.Item.LevelProbabilities = new LevelProbabilities();
                var prob = level.Item.LevelProbabilities;
                prob.Boss = HandleEventLevels(level, k => k.IsBossOrFinal, level1Children, level2Children);
                prob.Merchant = HandleEventLevels(level, k => k.IsMerchant, level1Children, level2Children);
                prob.ShipUnlock = HandleEventLevels(level, k => k.IsShipUnlock, level1Children, level2Children);
                return;
            }
            // Masked refresh updates only the listed types in the existing probabilities object;
            // any LevelType other than Boss, Merchant or ShipUnlock is ignored.
            foreach (var refreshLevel in refreshMask)
            {
                switch (refreshLevel)
                {
                    case LevelType.Boss:
                        level.Item.LevelProbabilities.Boss = HandleEventLevels(level, k => k.IsBossOrFinal, level1Children, level2Children);
                        break;
                    case LevelType.Merchant:
                        level.Item.LevelProbabilities.Merchant = HandleEventLevels(level, k => k.IsMerchant, level1Children, level2Children);
                        break;
                    case LevelType.ShipUnlock:
                        level.Item.LevelProbabilities.ShipUnlock = HandleEventLevels(level, k => k.IsShipUnlock, level1Children, level2Children);
                        break;
                }
            }
        }

        private float HandleEventLevels(GraphPoint<LevelDetails> level, Func<LevelDetails, bool> eventExtractor,
            List<GraphPoint<LevelDetails>> level1Children, List<GraphPoint<LevelDetails>> level2Children)
        {
         
            // Each active recon perk narrows the sigma. Two perks give DefaultSigma / 2. This runs
            // once per event type, so the same value is applied up to three times per level.
            if (PerkContainer.GraphReconPerkActiveCount > 0)
            {
                var sigma = LevelProbabilities.DefaultSigma / PerkContainer.GraphReconPerkActiveCount;
                level.Item.LevelProbabilities.UpdateSigmas(sigma);
            }
            
            // The result depends only on three flags: whether this level is the event itself,
            // whether any first-ring point is, and whether any second-ring point is.
            return level.Item.LevelProbabilities.GetProbability(
                eventExtractor(level.Item), level1Children.Any(l=>eventExtractor(l.Item)),
                level2Children.Any(l => eventExtractor(l.Item)));
        }

        /// <summary>
        /// A merchant stop is not played. It is logged, counted, and ended at once through
        /// LevelEnded.
        /// </summary>
        public void MerchantLevel(GraphPoint<LevelDetails> level)
        {
            Log.Instance.LevelStart(level.Item);
            NrOfMerchantVisits += 1;
            // LevelEnded reads NextLevelConfiguration.LevelDetails, so this assignment must come
            // before that call.
            NextLevelConfiguration = new LevelConfiguration()
            {
                LevelDetails = level.Item
            };
            LevelEnded();
            CompletedLevels.Add(level);

        }

        public void GenerateLevel(GraphPoint<LevelDetails> level)
        {
            IsEndless = false;
            // The level counts as completed as soon as it is generated.
            CompletedLevels.Add(level);
            // Difficulty is taken from the point's graph level.
            level.Item.Difficulty = level.Level;
            // The spacecraft is regenerated first, because GetWaveConfig and the configuration
            // below both read PlayerController.Spacecraft.
            PlayerController.GenerateSpacecraft();
            Log.Instance.LevelStart(level.Item);
            var waveConfig = GetWaveConfig(level);
            NextLevelConfiguration = new LevelConfiguration()
            {
                WaveConfiguration = waveConfig,
                PlayerSpacecraft = PlayerController.Spacecraft,
                Components = LevelComponentCollection,
                LevelDetails = level.Item
            };
        }


        private WaveConfiguration GetWaveConfig(GraphPoint<LevelDetails> level)
        {
            WaveConfiguration waveConfig;
         
            // Retries until WaveGenerator.GenerateLevel returns without throwing, logging each
            // failure. If every attempt throws, this call does not return.
            while (true)
            {
                try
                {
                    waveConfig = WaveGenerator.GenerateLevel(level.Item, PlayerController.Spacecraft, SceneryType.DeepSpace, false);
                }
                catch (Exception e)
                {
                    Debug.LogError("Wave gen " + e);
                    continue;
                }
                break;
            }
            return waveConfig;
        }

        /// <summary>
        /// Builds a standalone difficulty-1 regular level that is not taken from the map and not
        /// added to CompletedLevels.
        /// </summary>
        public void GenerateForEndless()
        {
            IsEndless = true;
            var levelDetails = new LevelDetails()
            {
                Difficulty = 1,
                LevelType = LevelType.Regular,
                SceneryType = StellarNetController.GetRandomUnlockedScenary(),
                IsEndless = true
            };
            levelDetails.Difficulty = 1;
            PlayerController.GenerateSpacecraft();
            Log.Instance.LevelStart(levelDetails);
            // The wave generator is passed DeepSpace here, while levelDetails carries a random
            // unlocked scenery.
            WaveConfiguration waveConfig = WaveGenerator.GenerateLevel(levelDetails, PlayerController.Spacecraft, SceneryType.DeepSpace, false);
            NextLevelConfiguration = new LevelConfiguration()
            {
                WaveConfiguration = waveConfig,
                PlayerSpacecraft = PlayerController.Spacecraft,
                Components = LevelComponentCollection,
                LevelDetails = levelDetails
            };
            // Set after generation, so it overrides whatever minimum the wave generator chose.
            NextLevelConfiguration.WaveConfiguration.MinimumShipsOnScreen = 0;
        }

        public void LevelEnded()
        {
            PlayerController.GenerateSpacecraft();
            // Only special levels change the neighbour-based odds, so only that level type is
            // rescored across the uncompleted points.
            if (NextLevelConfiguration.LevelDetails.IsSpecialLevel)
            {
                RefreshGraphProbabilties( new []{NextLevelConfiguration.LevelDetails.LevelType});
            }
            MetricsController.Save();
        }
        public void RunEnded(RunEndedReason reason)
        {
            // Clearing Map lets the next GenerateGraph call build a new graph.
            Map = null;
            NrOfMerchantVisits = 0;
            PlayerController.Clear();
            CompletedLevels.Clear();
            PerkController.ClearPerks();
            ConsumableController.ClearUnlockedConsumables();
            NextLevelConfiguration = null;
            
            // Endless sessions skip the mission report, the run-end log and the metrics save.
            // IsEndless itself is not reset here.
            if (IsEndless)
            {
                return;
            }
                
            Log.Instance.ReportMissions(true, MissionController.GetCompletedMissions().ToArray());
            Log.Instance.RunEnd(reason);
            MetricsController.Save();
        }

        /// <summary>
        /// Builds ten throwaway graphs and generates waves for every point, counting how often each
        /// scenery type comes up. The shared map and player state are not touched.
        /// </summary>
        private void GenGraphAndWavesAndCheckScenaries(int nrOfBosses)
        {
            int nrOfTimes = 10;

            int totalPoints = 0;
            Dictionary<SceneryType, int> results = new Dictionary<SceneryType, int>();
            for (int i = 0; i < nrOfTimes; i++)
            {
                LevelGraphGenerator levelGraphGenerator = new LevelGraphGenerator();
                var map = levelGraphGenerator.GenerateGraph(3, nrOfBosses, true);
                totalPoints += map.NrOfPoints;

                foreach (var point in map)
                {
                    // Each point gets a fresh spacecraft with Ram drawn from
                    // RandomHelpers.Range(20, 100).
                    WaveGenerator.GenerateLevel(point.Item, new Spacecraft(){Ram=RandomHelpers.Range(20,100)}, SceneryType.DeepSpace, false);
                    results.AddAndIncrement(point.Item.SceneryType);
                }
            }
            Debug.Log("***********************************************");
            Debug.Log("***********************************************");
            Debug.LogFormat("Tested With {0} graph gens with {1} levels", nrOfTimes, totalPoints);
            
            foreach (var keyValuePair in results)
            {
                // Share of all generated points, as a percentage. Example: 50 of 200 points gives
                // 25.
                Debug.Log(keyValuePair.Key + " --> " + keyValuePair.Key + "  %" + (keyValuePair.Value / (float)totalPoints)*100);
            }
            
            Debug.Log("***********************************************");
            Debug.Log("***********************************************");
        }
    }
}
