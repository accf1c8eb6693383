/*
 * Checks that ship ratings and enemy strength come from the game's loaded data. A LevelsContext
 * scene in test mode binds the spacecraft controller, the metrics and the wave generator. The test
 * then builds one easy kamikaze formation at two depths against the Mole's rating. The temporary
 * data folder is removed and the player reset in finally, even when an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using Assets.Scripts.Scenes.Levels;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Level;
using Assets.Scripts.System.Level.FormationFactories;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Level
{
    /// <summary>Enemies' health follows the player ship's power, rated when the game's data loads, and the level's depth.</summary>
    public class EnemyStrengthTests
    {
        [Fact]
        public void ShipsAreRatedAgainstTheWeakestPlayableShipAndEnemiesGrowStrongerWithDepth()
        {
            var dataDir = Path.Combine(Path.GetTempPath(), "strength-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
            Player.Reset();
            LevelsContext context = null;
            // IsTest is set inside the scene factory, so it is in place before the context runs.
            Player.RegisterScene("Levels", () => (context = new GameObject("Context").AddComponent<LevelsContext>()).IsTest = true);
            Player.LoadScene("Levels");
            try
            {
                var ships = context.InjectionBinder.GetInstance<SpacecraftController>();
                context.InjectionBinder.GetInstance<MetricsController>().Metrics.OptionsData.Difficulty = GameDifficulty.Normal;
                var formation = context.InjectionBinder.GetInstance<WaveGenerator>().Formations.OfType<MicroOnlyKamikazesFormationEasy>().Single();
                var mole = ships.GetNewSpacecraft("Mole");
                // Returns the health of the formation's first ship at a given level difficulty,
                // with the Mole as the player's ship.
                Func<int, float> enemyHealth = depth => formation.Create(new LevelGenerationOptions(new LevelDetails { Difficulty = depth, LevelType = LevelType.Regular })
                {
                    PlayerSpacecraft = mole,
                    FormationLevelInterval = new Interval(1, 2)
                }).GetSpacecrafts().First().Health;

                // Lily has the least health and ram of the playable ships; only her speed, twice
                // Mobu's (the least), lifts her above 0, by half its weight of 0.5.
                Assert.Equal(0.5f, ships.GetNewSpacecraft("Lily").RelativePower, 3);
                Assert.True(mole.RelativePower > 1f);
                Assert.True(enemyHealth(1) > 1f);
                // From depth 1 to depth 5, enemy health must grow faster than the depth itself, by
                // more than four times.
                Assert.True(enemyHealth(5) > 4 * enemyHealth(1));
            }
            finally
            {
                Player.Reset();
                Directory.Delete(dataDir, true);
            }
        }
    }
}
