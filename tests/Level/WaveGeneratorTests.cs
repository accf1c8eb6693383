using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts.Scenes.Levels;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Level;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Level
{
    /// <summary>
    /// Level generation as a level scene runs it: the level context binds the game's data, the
    /// formation collection and the level's controllers.
    /// </summary>
    [Collection("Player")]
    public class WaveGeneratorTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "level-tests-" + Guid.NewGuid().ToString("N"));
        private readonly LevelsContext _context;

        public WaveGeneratorTests()
        {
            Directory.CreateDirectory(_root);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _root);
            Player.Reset();
            LevelsContext context = null;
            Player.RegisterScene("Levels", () =>
            {
                context = new GameObject("LevelsContext").AddComponent<LevelsContext>();
                context.IsTest = true;
            });
            Player.LoadScene("Levels");
            Player.RunFrames(1);
            _context = context;
        }

        public void Dispose()
        {
            Player.Reset();
            Directory.Delete(_root, true);
        }

        private T Get<T>()
        {
            return _context.InjectionBinder.GetInstance<T>();
        }

        /// <summary>
        /// As LevelController does, a generation that throws is tried again.
        /// </summary>
        private WaveConfiguration Generate(LevelDetails details)
        {
            var player = Get<SpacecraftController>().GetNewSpacecraft("Mole");
            for (var attempt = 0; ; attempt++)
            {
                try
                {
                    return Get<WaveGenerator>().GenerateLevel(details, player, SceneryType.DeepSpace);
                }
                catch (Exception) when (attempt < 50)
                {
                }
            }
        }

        [Fact]
        public void RegularLevelsGetMoreWavesAsTheyGetHarderAndBossLevelsOneBoss()
        {
            Get<MetricsController>().Metrics.OptionsData.Difficulty = GameDifficulty.Normal;
            var easy = Generate(new LevelDetails { Difficulty = 1, LevelType = LevelType.Regular });
            var hard = Generate(new LevelDetails { Difficulty = 4, LevelType = LevelType.Regular });
            var boss = Generate(new LevelDetails { Difficulty = 4, LevelType = LevelType.Boss });

            Assert.Equal(2, easy.Waves.Count);
            Assert.Equal(5, hard.Waves.Count);
            foreach (var ship in easy.Waves.Concat(hard.Waves).SelectMany(w => w.GetSpacecrafts()))
            {
                Assert.NotNull(ship.EnemyConfiguration.Path);
                Assert.True(ship.Health > 0);
            }

            var bossWave = Assert.Single(boss.Waves);
            Assert.Contains(bossWave.GetSpacecrafts(), s => s.Type == SpacecraftType.Boss);
        }
    }
}
