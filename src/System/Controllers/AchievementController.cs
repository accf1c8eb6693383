/*
 * Tracks achievements against metric databases and reports their progress and completion. Load
 * expands each generator into the achievements it produces and drops those already recorded as
 * completed. It then activates the achievements whose dependencies are all completed, binding each
 * one to the global, level or run metrics that its type selects. When the level or run metrics
 * object is replaced, achievements of that type are rebound to the new one. Each change to the
 * completed-id list activates any dependants that have become eligible. Load must run before Save,
 * because Save detaches the handlers that Load attaches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.System.Slam;
using Assets.Scripts.System.Slam.Milestones;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Controllers
{

    public class AchievementController : IDataController
    {
        [Inject]
        public MetricsController MetricsController { get; set; }

        [Inject]
        public IMilestoneReporter AchievementReporter { get; set; }

        /// <summary>
        /// Starts as the injected set and, once Load has run, holds only the uncompleted
        /// achievements; completed ones are removed from it when they finish.
        /// </summary>
        [Inject]
        public List<IAchievement> AchievementCollection { get; set; }

        /// <summary>
        /// A snapshot taken after generators are expanded but before completed ones are removed, so
        /// it lists every achievement, completed or not.
        /// </summary>
        public List<IAchievement> Achievements { get; private set; }

        /// <summary>
        /// Achievements currently bound to a database and subscribed to; the dependant check uses
        /// it so an achievement is not registered twice.
        /// </summary>
        private readonly List<IAchievement> _activeAchievements = new List<IAchievement>();

        public ObservableList<string> CompletedAchievementIds { get; private set; }

        public void Load()
        {
            var achievementsOptions = AchievementCollection.Where(a => a is IAchievementGenerator);
            // ToList copies the matches first, because the loop adds to and removes from the
            // collection it came from.
            foreach (IAchievementGenerator achievement in achievementsOptions.ToList())
            {
                AchievementCollection.AddRange(achievement.GeneratedAchievements);
                AchievementCollection.Remove(achievement as IAchievement);
            }

            Achievements = new List<IAchievement>(AchievementCollection);

            CompletedAchievementIds = MetricsController.Metrics.AchievementMetrics.CompletedAchievements;
            CompletedAchievementIds.PropertyChanged += CompletedAchievementIdsOnPropertyChanged;

            MetricsController.PropertyChanged += MetricsChanged;

            // Completed achievements are flagged and taken out of the working collection so none
            // of the registration passes below can pick them up.
            var completedAchievements = AchievementCollection.Where(m => CompletedAchievementIds.Contains(m.Id)).ToList();
            foreach (var achievement in completedAchievements)
            {
                achievement.IsCompleted = true;
                AchievementCollection.Remove(achievement);
            }

            // Root achievements have no dependencies; dependants are handled next, once the
            // completed ids are known.
            RegisterAchievements(AchievementCollection.Where(a => a.Dependencies.Count == 0));
            RegisterDependantAchievements();
        }

        public void Save()
        {
            CleanupAchievements(_activeAchievements);

            MetricsController.Metrics.AchievementMetrics.CompletedAchievements.PropertyChanged -= CompletedAchievementIdsOnPropertyChanged;

            MetricsController.PropertyChanged -= MetricsChanged;
        }

        /// <summary>
        /// A null result makes RegisterAchievements skip that achievement; None or an unknown type
        /// throws instead.
        /// </summary>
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
                case MilestoneType.None:
                default:
                    throw new InvalidOperationException("Milestone without a type");
            }
        }

        private void CompletedAchievementIdsOnPropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Any change to the completed-id list can make a dependant eligible, so the eligible
            // set is recomputed each time.
            RegisterDependantAchievements();
        }

        private void MetricsChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
        {
            MilestoneType type;
            // Only replacement of the level or run metrics matters here; global achievements stay
            // bound to the same database.
            if (e.PropertyName == "LevelMetrics")
                type = MilestoneType.Level;
            else if (e.PropertyName == "RunMetrics")
                type = MilestoneType.Run;
            else
                return;

            var currentAchievements = _activeAchievements.Where(a => a.Type == type).ToList();
            CleanupAchievements(currentAchievements);
            // A root achievement passes the All check because it has no dependencies; for example,
            // one with no dependencies and one whose two dependencies are both completed are both
            // rebound.
            RegisterAchievements(AchievementCollection.Where(a => a.Type == type && a.Dependencies.All(id => CompletedAchievementIds.Contains(id))));
        }

        private void RegisterAchievements(IEnumerable<IAchievement> achievements)
        {
            // The filter is copied to a list first because this loop adds to _activeAchievements,
            // which some callers' filters read.
            foreach (var achievement in achievements.ToList())
            {
                var database = GetDatabase(achievement.Type);
                if (database == null) continue;

                // Removing the handler before adding it keeps an achievement that is registered
                // again from getting a second subscription.
                achievement.PropertyChanged -= Milestone_PropertyChanged;
                achievement.PropertyChanged += Milestone_PropertyChanged;

                achievement.IsUnlocked = true;

                _activeAchievements.Add(achievement);
                // Cleanup runs before SetMetrics, so the achievement is reset and then bound to
                // the new database.
                achievement.Cleanup();
                achievement.SetMetrics(database);
            }
        }

        private void Milestone_PropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
        {
            var achievement = sender as IAchievement;
            // The handler is detached before Cleanup, and IsCompleted is set again afterwards, so
            // the achievement is left flagged as complete whatever Cleanup resets.
            if (achievement.IsCompleted && e.PropertyName == "IsCompleted")
            {
                achievement.PropertyChanged -= Milestone_PropertyChanged;
                ReportAchievementCompleted(achievement);
                achievement.Cleanup();
                achievement.IsCompleted = true;
            }

            if (e.PropertyName == "Progress")
            {
                AchievementReporter.ReportProgress(achievement);
            }
        }

        private void ReportAchievementCompleted(IAchievement achievement)
        {
            // Removing it from both lists means neither a metrics change nor a dependant pass can
            // register it again.
            _activeAchievements.Remove(achievement);
            AchievementCollection.Remove(achievement);
            AchievementReporter.ReportMilestone(achievement);
            Log.Instance.AchievementCompleted(achievement);
        }

        private void CleanupAchievements(IEnumerable<IAchievement> achievements)
        {
            foreach (var achievement in achievements.ToList())
            {
                achievement.Cleanup();
                _activeAchievements.Remove(achievement);
            }
        }

        private void RegisterDependantAchievements()
        {
            // Only dependants that are not yet active and whose dependency ids are all in the
            // completed list qualify.
            RegisterAchievements(AchievementCollection.Where(a => a.Dependencies.Count != 0 && !_activeAchievements.Contains(a) && a.Dependencies.All(id => CompletedAchievementIds.Contains(id))).ToList());
        }
    }
}
