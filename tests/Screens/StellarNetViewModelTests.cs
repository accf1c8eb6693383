/*
 * Records two run starts, one completed run end and three destroyed ships through a Log that
 * writes into a MetricDatabase. A StellarNetOverviewViewModel then reads the same database through
 * a MetricsController. After InitializeOverview it reports 2 runs, 1 completed and 3 kills: two
 * Minions and one Squid, summed across enemy names.
 */
using Assets.Scripts.Scenes.Components.Ui.Model.Graphs;
using Assets.Scripts.Scenes.StellarNet.ViewModels;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Slam;
using Assets.Scripts.System.Slam.Model;
using Xunit;

namespace Tests.Screens
{
    public class StellarNetViewModelTests
    {
        [Fact]
        public void OverviewShowsTheNumbersTheMetricsHold()
        {
            var database = new MetricDatabase();
            var log = new Log(database);
            log.RunStart(new Graph<LevelDetails>());
            log.RunStart(new Graph<LevelDetails>());
            // Only one run ends, as Completed, so RunsCompleted is 1 while Runs counts both
            // starts.
            log.RunEnd(RunEndedReason.Completed);
            log.SpacecraftDestroyed(new Spacecraft { Name = "Minion" });
            log.SpacecraftDestroyed(new Spacecraft { Name = "Minion" });
            log.SpacecraftDestroyed(new Spacecraft { Name = "Squid" });

            // The view model reads the same database the Log wrote into, through a
            // MetricsController.
            var viewModel = new StellarNetOverviewViewModel { MetricsController = new MetricsController { Metrics = database } };
            viewModel.InitializeOverview();

            Assert.Equal(2, viewModel.Runs);
            Assert.Equal(1, viewModel.RunsCompleted);
            Assert.Equal(3, viewModel.Kills);
        }
    }
}
