/*
 * Drives achievements and missions with kills reported through Log.Instance.SpacecraftDestroyed. A
 * kill achievement completes at its goal and is reported and recorded once; after a reload over
 * the same profile it is not reported again. A new run draws one mission of each tier, and its
 * kill mission completes at 100 kills. xUnit makes one instance per test, so each test has its own
 * GameData profile, disposed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Slam;
using Assets.Scripts.System.Slam.Milestones;
using Assets.Scripts.System.Slam.Milestones.Achievements;
using Assets.Scripts.System.Slam.Milestones.Missions;
using Assets.Scripts.System.Slam.Model;
using Xunit;

namespace Tests.Features
{
    public class MilestoneTests : IDisposable
    {
        /// <summary>
        /// Created before any controller loads, so metrics and Log.Instance already point at this
        /// test's profile.
        /// </summary>
        private readonly GameData _data = new GameData();
        private readonly RecordingReporter _reporter = new RecordingReporter();
        private readonly Spacecraft _enemy = new Spacecraft {Name = "Minion"};

        public void Dispose()
        {
            _data.Dispose();
        }

        /// <summary>
        /// The controller is not kept; tests read progress from the achievement objects and the
        /// reporter.
        /// </summary>
        private void LoadAchievements(params IAchievement[] achievements)
        {
            new AchievementController
            {
                MetricsController = _data.Metrics,
                AchievementReporter = _reporter,
                AchievementCollection = achievements.ToList()
            }.Load();
        }

        /// <summary>
        /// One destroyed enemy per call, reported the way the game reports a kill.
        /// </summary>
        private void Kill(int count)
        {
            for (var i = 0; i < count; i++)
                Log.Instance.SpacecraftDestroyed(_enemy);
        }

        [Fact]
        public void KillsReportedThroughTheLogCompleteAKillAchievementAtItsGoal()
        {
            var achievement = new Kill1000EnemiesAchievement();
            LoadAchievements(achievement);

            Kill(999);
            // One point of progress per kill, one short of the goal of 1000.
            Assert.Equal(999f, achievement.Progress);
            Assert.False(achievement.IsCompleted);
            Assert.Empty(_reporter.Completed);

            Kill(1);
            Assert.True(achievement.IsCompleted);
            Assert.Equal(new[] {achievement.Id}, _reporter.Completed);
            Assert.Contains(achievement.Id, _data.Metrics.Metrics.AchievementMetrics.CompletedAchievements);
        }

        [Fact]
        public void CompletedMilestoneIsNotReportedTwice()
        {
            LoadAchievements(new Kill1000EnemiesAchievement());
            // Two kills past the goal; only the completion itself is reported.
            Kill(1001);

            // A later load of the same profile finds it completed and leaves it alone.
            var again = new Kill1000EnemiesAchievement();
            LoadAchievements(again);
            Kill(10);

            Assert.True(again.IsCompleted);
            // One report in all, across both loads and the 11 later kills.
            Assert.Single(_reporter.Completed);
        }

        [Fact]
        public void NewRunDrawsOneMissionOfEachTypeAndTheKillMissionCompletesAtItsGoal()
        {
            var missions = new MissionController
            {
                MetricsController = _data.Metrics,
                MissionCollection = new List<IMission> {new Kill100EnemiesMission(), new Clear5LevelsMission(), new Kill2BossesMission()}
            };
            missions.Load();

            // A run is started in the log before the missions are drawn.
            Log.Instance.RunStart(null);
            missions.GenerateNewSetOfMissions();

            // One mission of each type, in Bronze, Silver, Gold order.
            Assert.Equal(new[] {MissionType.Bronze, MissionType.Silver, MissionType.Gold}, missions.CurrentMissions.Select(m => m.MissionType));

            Kill(99);
            Assert.Empty(missions.GetCompletedMissions());
            Kill(1);
            // The 100th kill completes the kill mission only.
            Assert.IsType<Kill100EnemiesMission>(Assert.Single(missions.GetCompletedMissions()));
        }

        /// <summary>
        /// Ignores progress and records the id of each completed milestone in report order.
        /// </summary>
        private class RecordingReporter : IMilestoneReporter
        {
            public readonly List<string> Completed = new List<string>();

            public void ReportProgress(IMilestone milestone)
            {
            }

            public void ReportMilestone(IMilestone milestone)
            {
                Completed.Add(milestone.Id);
            }
        }
    }
}
