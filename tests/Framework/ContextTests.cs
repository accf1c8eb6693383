/*
 * Boots real scene contexts through the headless Player and checks what their bindings produce: a
 * command that runs on a signal, a main-data object shared across a scene change, and a mediator
 * attached to its view. Each test instance gets its own temporary data folder through
 * GAME_DATA_DIR and resets the Player at both ends. The Player collection keeps these tests from
 * running in parallel with others that share the static Player.
 */
using System;
using System.IO;
using Assets.Scripts.Scenes.Components.GameOver;
using Assets.Scripts.Scenes.Components.GameOver.Models.Signals;
using Assets.Scripts.Scenes.Components.LevelEnd;
using Assets.Scripts.Scenes.Components.Statistics.Models;
using Assets.Scripts.Scenes.Levels;
using Assets.Scripts.Scenes.Levels.Ui;
using Assets.Scripts.System.Controllers;
using UnityEngine;
using UnityEngine.Headless;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests.Framework
{
    /// <summary>
    /// Scene contexts started the way the host starts them: they bind, run commands on their
    /// signals and hand their views the mediators bound to them.
    /// </summary>
    [Collection("Player")]
    public class ContextTests : IDisposable
    {
        private readonly string _root;

        public ContextTests()
        {
            // A unique folder under the temp path keeps saved profile data apart for each test
            // instance. The environment variable points the game at it.
            _root = Path.Combine(Path.GetTempPath(), "ioc-tests-" + Guid.NewGuid().ToString("N"));
            var dataDir = Path.Combine(_root, "data");
            Directory.CreateDirectory(dataDir);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
            Player.Reset();
        }

        public void Dispose()
        {
            // Resets the Player before deleting the folder, and removes everything under it
            // recursively.
            Player.Reset();
            Directory.Delete(_root, true);
        }

        [Fact]
        public void GameOverContextRunsTheStatisticsCommandWhenItsSignalFires()
        {
            GameOverContext context = null;
            Player.RegisterScene("GameOver", () => context = new GameObject("GameOverContext").AddComponent<GameOverContext>());
            Player.LoadScene("GameOver");
            // Runs two frames so the context finishes binding before its injection binder is
            // queried.
            Player.RunFrames(2);

            var kills = context.InjectionBinder.GetInstance<MetricsController>().Metrics.PlayerMetrics.KillTable;
            kills.Increment("Minion");
            kills.Increment("Minion");
            kills.Increment("Kamikaze");
            GameOverStatistics sent = null;
            context.InjectionBinder.GetInstance<SendStatisticsSignal>().AddListener(s => sent = s);

            // Dispatching the request signal makes the bound command build the statistics and send
            // them to the listener. The expected count is 2 Minion kills plus 1 Kamikaze kill,
            // which is 3.
            context.InjectionBinder.GetInstance<RequestStatisticsSignal>().Dispatch();

            Assert.NotNull(sent);
            Assert.Equal(3, sent.TotalKills);
        }

        [Fact]
        public void TheMainDataOutlivesASceneChange()
        {
            GameOverContext gameOver = null;
            LevelEndContext levelEnd = null;
            Player.RegisterScene("GameOver", () => gameOver = new GameObject("GameOverContext").AddComponent<GameOverContext>());
            Player.RegisterScene("LevelEnd", () => levelEnd = new GameObject("LevelEndContext").AddComponent<LevelEndContext>());
            Player.LoadScene("GameOver");
            Player.RunFrames(1);
            var metrics = gameOver.InjectionBinder.GetInstance<MetricsController>();

            // Changes scene through SceneManager directly, so the old scene is unloaded the way
            // the game does it.
            SceneManager.LoadScene("LevelEnd");
            Player.RunFrames(1);

            // Uses == rather than Assert.Null, so the engine's object equality counts the
            // destroyed context as null even though the C# reference remains.
            Assert.True(gameOver == null);
            // Both contexts resolve the very same MetricsController instance, which shows the main
            // data survived the unload.
            Assert.Same(metrics, levelEnd.InjectionBinder.GetInstance<MetricsController>());
        }

        [Fact]
        public void LevelsContextGivesTheHudViewItsMediator()
        {
            HUDView hud = null;
            Player.RegisterScene("Levels", () =>
            {
                // In test mode the level start waits; the mediation happens when the context starts.
                new GameObject("LevelsContext").AddComponent<LevelsContext>().IsTest = true;
                var hudObject = new GameObject("HUD");
                hudObject.AddComponent<Canvas>();
                hud = hudObject.AddComponent<HUDView>();
            });
            Player.LoadScene("Levels");
            Player.RunFrames(1);

            // The context adds the mediator as a component on the HUD's own game object and sets
            // its View to that HUDView.
            var mediator = hud.GetComponent<HUDMediator>();
            Assert.NotNull(mediator);
            Assert.Same(hud, mediator.View);
        }
    }
}
