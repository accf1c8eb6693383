/*
 * Offers the player one randomly chosen mission for each of the bronze, silver and gold tiers,
 * tracks which are still unfinished, and picks cartridge reward rarities by tier. Each active
 * mission is bound to the global, run or level metrics database that matches its type, so it can
 * watch progress there. When MetricsController replaces the run or level database, the affected
 * missions are cleaned up and bound again. When a mission reports completion, it leaves the active
 * list but stays in CurrentMissions. Load must run after injection so the metrics subscription
 * exists.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Slam.Milestones;
using Assets.Scripts.System.Slam.Model;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Controllers
{
    public class MissionController : ObservableObject
    {
        /// <summary>
        /// Each tier's weights add up to 1.0; GetRarityForMission turns each one into a
        /// whole-number share of 100 by truncation.
        /// </summary>
        public readonly ListDictionary<MissionType, MissionRewardProbabilty> MissionRewardProbabilties =
            new ListDictionary<MissionType, MissionRewardProbabilty>
            {
                { 
                    MissionType.Bronze,
                    new[]
                    {
                        new MissionRewardProbabilty(CartridgeRarity.Common, .5f),
                        new MissionRewardProbabilty(CartridgeRarity.Uncommon, .38f),
                        new MissionRewardProbabilty(CartridgeRarity.Rare, .085f),
                        new MissionRewardProbabilty(CartridgeRarity.Epic, .025f),
                        new MissionRewardProbabilty(CartridgeRarity.Legendary, .01f),
                    }
                },
                { 
                    MissionType.Silver,
                    new[]
                    {    
                        new MissionRewardProbabilty(CartridgeRarity.Common, .15f),
                        new MissionRewardProbabilty(CartridgeRarity.Uncommon, .30f),
                        new MissionRewardProbabilty(CartridgeRarity.Rare, .325f),
                        new MissionRewardProbabilty(CartridgeRarity.Epic, .15f),
                        new MissionRewardProbabilty(CartridgeRarity.Legendary, .075f),
                    }
                },
                { 
                    MissionType.Gold,
                    new[]
                    {
                        new MissionRewardProbabilty(CartridgeRarity.Common, .0f),
                        new MissionRewardProbabilty(CartridgeRarity.Uncommon, .05f),
                        new MissionRewardProbabilty(CartridgeRarity.Rare, .35f),
                        new MissionRewardProbabilty(CartridgeRarity.Epic, .35f),
                        new MissionRewardProbabilty(CartridgeRarity.Legendary, .25f),
                    }
                },
            };

        /// <summary>
        /// Missions that are still unfinished; CurrentMissions keeps the full set, so the
        /// difference between them is the completed missions.
        /// </summary>
        private readonly List<IMission> _activeMissions = new List<IMission>();

        #region Properties

        [Inject]
        public MetricsController MetricsController { get; set; }

        [Inject]
        public List<IMission> MissionCollection { get; set; }

        public ObservableList<IMission> CurrentMissions { get; private set; }

        #endregion

        #region Constructor

        public MissionController()
        {
            CurrentMissions = new ObservableList<IMission>();
        }

        #endregion

        #region IDataController

        public void Load()
        {
            // Subscribes to database replacements so missions follow new run and level databases.
            MetricsController.PropertyChanged += MetricsChanged;
        }

        #endregion

        public void GenerateNewSetOfMissions()
        {
            // Only still-active missions need cleanup here; completed ones were cleaned up when
            // they finished.
            CleanUpMissions(_activeMissions);

            CurrentMissions.Clear();
            _activeMissions.Clear();

            // First() throws if MissionCollection has no mission of a tier, so each tier needs at
            // least one entry.
            _activeMissions.Add(GetAMissionOfType(MissionType.Bronze));
            _activeMissions.Add(GetAMissionOfType(MissionType.Silver));
            _activeMissions.Add(GetAMissionOfType(MissionType.Gold));
            
            CurrentMissions.AddRange(_activeMissions);

            RaisePropertyChanged(string.Empty);

            // Missions are bound only after CurrentMissions is filled and listeners are notified.
            ActivateMissions(_activeMissions);

            // Indexing 0 to 2 is valid because exactly three missions were just added.
            Debug.LogFormat("[DDC] NEW RUN {3}\nMissions\n{0}\n{1}\n{2}", CurrentMissions[0].Id, CurrentMissions[1].Id, CurrentMissions[2].Id, MetricsController.Metrics.OptionsData.Difficulty);
        }

        public IEnumerable<IMission> GetCompletedMissions()
        {
            // Returns the missions from the current set that have been removed from the active
            // list, keeping their original order.
            return CurrentMissions.Except(_activeMissions);
        }

        public CartridgeRarity GetRarityForMission(MissionType missionType)
        {
            var probabilties = MissionRewardProbabilties[missionType];
            // The order of the entries does not change the odds, because each entry still claims a
            // band as wide as its share.
            var roll = RandomHelpers.GetRandomPercentage() + 1; // 1-100
            var cumulativeProb = 0;
            foreach (var prob in probabilties.UniqueShuffle())
            {
                // Truncation makes the bands narrower: bronze's .085 becomes 8 and .025 becomes 2,
                // so its total is below 100 and a roll of 100 passes every band.
                cumulativeProb += (int)(prob.Probability * 100);
                if (roll <= cumulativeProb)
                    return prob.Rarity;
            }
            // Rolls beyond the last band take a random entry from the tier, without regard to its
            // weight.
            return probabilties.Shuffle().First().Rarity;
        }

        private void ActivateMissions(IEnumerable<IMission> missions)
        {
            foreach (var mission in missions)
            {
                var database = GetDatabase(mission.Type);
                // GetDatabase throws for unknown types, so this skips only a scope with no
                // database yet, such as level metrics between levels.
                if (database == null)
                    continue;

                // Removing the handler before adding it keeps a mission rebound repeatedly from
                // holding duplicate handlers.
                mission.PropertyChanged -= Milestone_PropertyChanged;
                mission.PropertyChanged += Milestone_PropertyChanged;

                // Super important! Cleanup any events that this milestone might have set up!
                mission.Cleanup();
                mission.SetMetrics(database);
            }
        }

        private void Milestone_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var mission = sender as IMission;
            // Both conditions are needed: the notification must be for IsCompleted and the value
            // must now be true.
            if (mission.IsCompleted && e.PropertyName == "IsCompleted")
            {
                ReportMissionCompleted(mission);
                // Unsubscribing and cleaning up ensure each mission is reported as completed only
                // once.
                mission.PropertyChanged -= Milestone_PropertyChanged;
                mission.Cleanup();
            }
        }

        private void ReportMissionCompleted(IMission milestone)
        {
            _activeMissions.Remove(milestone);

            // The empty property name signals a general change, so bound views refresh their
            // mission state.
            RaisePropertyChanged(string.Empty);

            Debug.Log("Mission complete " + milestone.GetType().Name);
        }

        private IMission GetAMissionOfType(MissionType type)
        {
            return MissionCollection.Where(m => m.MissionType == type).Shuffle().First();
        }

        private void CleanUpMissions(IEnumerable<IMission> missions)
        {
            foreach (var mission in missions)
                mission.Cleanup();
        }

        private MetricDatabase GetDatabase(MilestoneType type)
        {
            switch (type)
            {
                case MilestoneType.Global:
                    return MetricsController.Metrics;
                case MilestoneType.Level:
                    return MetricsController.LevelMetrics;
                case MilestoneType.Run:
                    return MetricsController.RunMetrics;
                default:
                    throw new global::System.InvalidOperationException("Milestone without a type");
            }
        }

        private void MetricsChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only run and level replacements trigger rebinding; a change to Metrics itself is
            // ignored here.
            MilestoneType type;
            if (e.PropertyName == MetricsController.LevelMetricsPropertyName)
                type = MilestoneType.Level;
            else if (e.PropertyName == MetricsController.RunMetricsPropertyName)
                type = MilestoneType.Run;
            else
                return;

            // Only update the milestones that need to be updated
            var mileStonesToUpdate = _activeMissions.Where(a => a.Type == type).ToList();

            // The matching missions are cleaned up and then bound to the database the controller
            // now exposes.
            CleanUpMissions(mileStonesToUpdate);

            ActivateMissions(mileStonesToUpdate);
        }

        #region MissionRewardProbabilty

        /// <summary>
        /// Pairs a rarity with its weight for a tier, given as a fraction of 1.
        /// </summary>
        public class MissionRewardProbabilty
        {
            public MissionRewardProbabilty(CartridgeRarity rarity, float probability)
            {
                Rarity = rarity;
                Probability = probability;
            }

            public CartridgeRarity Rarity { get; set; }
            public float Probability { get; set; }
        }

        #endregion
    }
}
