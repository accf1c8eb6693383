/*
 * Boots a level scene in-process with a LevelsContext marked as a test and a data folder of its
 * own, then resolves the game's controllers from that context's injection binder. Through them it
 * checks wave generation, single formations built from given options, the run map's graph and a
 * wave deployed frame by frame. The constructor registers the scene, loads it and runs one frame
 * before it keeps the context, so every Get in a test goes through that context. Dispose resets
 * the player and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts.Scenes.Levels;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Level;
using Assets.Scripts.System.Level.FormationFactories;
using Assets.Scripts.System.Level.FormationFactories.Objects.Bosses;
using Assets.Scripts.System.Level.FormationFactories.Objects.L3;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Bosses;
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
    public class LevelGenerationTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance, so no two instances share saved data.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "level-tests-" + Guid.NewGuid().ToString("N"));
        private readonly LevelsContext _context;

        public LevelGenerationTests()
        {
            Directory.CreateDirectory(_root);
            // Pointed at the new folder before the scene is loaded.
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _root);
            // Reset before registering, so the scene below is registered on a cleared player.
            Player.Reset();
            LevelsContext context = null;
            // The factory only records the new context in a local; the field takes it after the
            // load and one frame have run.
            Player.RegisterScene("Levels", () =>
            {
                context = new GameObject("LevelsContext").AddComponent<LevelsContext>();
                context.IsTest = true;
            });
            Player.LoadScene("Levels");
            // Only after this frame is the captured context kept for the tests.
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
            // The filter lets attempts 0 to 49 be swallowed; the exception of attempt 50
            // propagates, so GenerateLevel is called at most 51 times.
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
            // Set first: the wave counts asserted below are the ones for Normal difficulty.
            Get<MetricsController>().Metrics.OptionsData.Difficulty = GameDifficulty.Normal;
            var easy = Generate(new LevelDetails { Difficulty = 1, LevelType = LevelType.Regular });
            var hard = Generate(new LevelDetails { Difficulty = 4, LevelType = LevelType.Regular });
            var boss = Generate(new LevelDetails { Difficulty = 4, LevelType = LevelType.Boss });

            // On Normal, difficulty 1 gives 2 waves and difficulty 4 gives 5.
            Assert.Equal(2, easy.Waves.Count);
            Assert.Equal(5, hard.Waves.Count);
            // Every ship of both regular levels must have a path and positive health.
            foreach (var ship in easy.Waves.Concat(hard.Waves).SelectMany(w => w.GetSpacecrafts()))
            {
                Assert.NotNull(ship.EnemyConfiguration.Path);
                Assert.True(ship.Health > 0);
            }

            // A boss level holds exactly one wave, and that wave must include a ship of type Boss.
            var bossWave = Assert.Single(boss.Waves);
            Assert.Contains(bossWave.GetSpacecrafts(), s => s.Type == SpacecraftType.Boss);
        }

        [Fact]
        public void AnEndlessLevelsLostMirrorIsLostAndEndless()
        {
            Get<PlayerController>().Spacecraft = Get<SpacecraftController>().GetNewSpacecraft("Mole");
            // IsLostFormation together with IsEndless asks the Mirror formation for a lost,
            // endless Mirror.
            var options = new LevelGenerationOptions(new LevelDetails { Difficulty = 4, IsEndless = true }) { IsLostFormation = true };

            var mirror = (Mirror) Get<MirrorFormation>().Create(options).GetSpacecrafts().Single();

            Assert.True(mirror.IsLostSpacecraft);
            Assert.True(mirror.Data.IsEndless);
        }

        [Fact]
        public void EachShipOfAFormationBuiltTwiceOnHardFiresThirtyPercentMoreOftenThanTheFormationSays()
        {
            Get<PlayerController>().Spacecraft = Get<SpacecraftController>().GetNewSpacecraft("Mole");
            var formation = Get<WaveGenerator>().Formations.OfType<SquidWithRandomLinearPathFormationL4>().Single();
            // Read before any build, as the value both builds are compared against.
            var period = formation.FormationConfiguration.EnemyFiringConfiguration.FirePeriod.Value;
            var options = new LevelGenerationOptions(new LevelDetails { Difficulty = 4 })
            {
                PlayerSpacecraft = Get<SpacecraftController>().GetNewSpacecraft("Mole"),
                Difficulty = GameDifficulty.Hard
            };

            // Built twice, so a scaling written into the formation's own configuration instead of
            // each ship's would show on the second pass as 0.7 × 0.7; a period of 2 s must give
            // 1.4 s on both passes.
            foreach (var attempt in new[] { 1, 2 })
            {
                foreach (var squid in formation.Create(options).GetSpacecrafts())
                {
                    Assert.Equal(period * 0.7f, squid.EnemyFiringConfiguration.FirePeriod.Value, 3);
                }
            }
            // The formation's own period stays as it was after both builds.
            Assert.Equal(period, formation.FormationConfiguration.EnemyFiringConfiguration.FirePeriod.Value);
        }

        [Fact]
        public void RunMapHoldsTheBossesAndMerchantsTheLevelControllerAsksFor()
        {
            // Five bosses recorded as killed before the graph is generated; with this table the
            // map must hold 6 boss or final points and 5 merchants.
            var kills = Get<MetricsController>().Metrics.PlayerMetrics.BossKillTable;
            foreach (var boss in new[] { "Bally", "Babushka", "TheHive", "Mirror", "Gilgamesh" })
            {
                kills.Increment(boss);
            }
            var levels = Get<LevelController>();

            levels.GenerateGraph();

            Assert.Equal(6, levels.NrOfBosses);
            Assert.Equal(5, levels.NrOfMerchants);
            Assert.Equal(levels.NrOfBosses, levels.Map.Count(p => p.Item.IsBossOrFinal));
            Assert.Equal(levels.NrOfMerchants, levels.Map.Count(p => p.Item.IsMerchant));
            // The final boss is both the map's last point and the generator's end point.
            var end = levels.GraphGenerator.MlEnd;
            Assert.Same(levels.Map.LastPoint, end);
            Assert.True(end.Item.IsFinalBoss);
            // Every level but the last leads on, so the final boss can be reached from anywhere.
            Assert.All(levels.Map.Where(p => p != end), p => Assert.NotEmpty(p.Connections));
        }

        [Fact]
        public void DeployedWaveSpawnsItsShipsThroughTheSpawnController()
        {
            var formation = Get<WaveGenerator>().Formations.OfType<MicroOnlyKamikazesFormationEasy>().Single();
            var details = new LevelDetails { Difficulty = 1, LevelType = LevelType.Regular };
            var options = new LevelGenerationOptions(details)
            {
                PlayerSpacecraft = Get<SpacecraftController>().GetNewSpacecraft("Mole"),
                FormationLevelInterval = new Interval(1, 2)
            };
            var wave = formation.Create(options);
            var mapper = Get<SpacecraftMapper>();

            // The wave is started directly with a one-wave configuration; its ships appear over
            // the stepped frames below.
            Get<WaveController>().Start(new WaveConfiguration { Waves = new List<IFormationSpawner> { wave }, LevelDetails = details });
            // The group's kamikazes come one after another, 0.75 s apart; each spawned ship is
            // mapped to its view while it lives.
            var ships = wave.GetSpacecrafts();
            // A set, since the same ship is seen again in every frame it lives.
            var spawned = new HashSet<Spacecraft>();
            // 240 stepped frames must be enough for all three ships to spawn.
            for (var frame = 0; frame < 240; frame++)
            {
                Player.Step();
                // Only this wave's ships are checked, and each mapped view must carry the Enemy
                // tag.
                foreach (var pair in mapper.Where(p => ships.Contains(p.Value)))
                {
                    Assert.Equal("Enemy", pair.Key.gameObject.tag);
                    spawned.Add(pair.Value);
                }
            }

            // The easy kamikaze formation with this interval builds three ships, and all of them
            // must have spawned.
            Assert.Equal(3, ships.Count);
            Assert.Equal(3, spawned.Count);
        }
    }
}
