/*
 * Checks that the profile, a MetricDatabase, survives a save and the next start, and how
 * GlobalMetricsDatabaseStorage loads when its files are unreadable. Fill sets one value in each
 * section and AssertIsProfile expects those same values, so a round trip that drops any section
 * fails. GAME_DATA_DIR points at a folder below a temporary root, and the whole root is deleted on
 * disposal.
 */
using System;
using System.IO;
using Assets.Scripts.System.Analytics;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Slam.Model;
using Assets.Scripts.System.Storage;
using UnityEngine;
using Xunit;

namespace Tests.Models
{
    public class ProfileStorageTests : IDisposable
    {
        private readonly string _root;
        private readonly string _previousDataDir;

        public ProfileStorageTests()
        {
            _root = Path.Combine(Path.GetTempPath(), "profile-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_root);
            _previousDataDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(_root, "data"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _previousDataDir);
            Directory.Delete(_root, true);
        }

        private static string FileOf(string name)
        {
            return Path.Combine(Application.persistentDataPath, name);
        }

        private static MetricDatabase Profile()
        {
            return Fill(new MetricDatabase());
        }

        private static MetricDatabase Fill(MetricDatabase profile)
        {
            profile.PlayerMetrics.Deaths = 3;
            profile.PlayerMetrics.Unlock("Corvette");
            profile.PlayerMetrics.AddCartdridge(new Cartdridge { Type = CartridgeType.Perk, RewardType = "FactoryBoostRamPerk", Rarity = CartridgeRarity.Rare, Count = 2 });
            profile.OptionsData.Difficulty = GameDifficulty.Hard;
            profile.OptionsData.GlassCannonMultiplier = 5;
            profile.AchievementMetrics.CompletedAchievements.Add("FirstBlood");
            profile.LevelMetrics.CompletedLevels[LevelType.Boss] = 2;
            profile.GameMetrics.TimeInGame = TimeSpan.FromHours(3.5);
            return profile;
        }

        private static void AssertIsProfile(MetricDatabase loaded)
        {
            Assert.Equal(3, loaded.PlayerMetrics.Deaths);
            Assert.Equal(new[] { "Corvette" }, loaded.PlayerMetrics.UnlockedSpacecrafts);
            var cartridge = Assert.Single(loaded.PlayerMetrics.AvailableCartridges);
            Assert.Equal(2, cartridge.Count);
            Assert.Equal(CartridgeType.Perk, cartridge.Type);
            Assert.Equal(GameDifficulty.Hard, loaded.OptionsData.Difficulty);
            Assert.Equal(5, loaded.OptionsData.GlassCannonMultiplier);
            Assert.Equal(new[] { "FirstBlood" }, loaded.AchievementMetrics.CompletedAchievements);
            Assert.Equal(2, loaded.LevelMetrics.CompletedLevels[LevelType.Boss]);
            // Play time may grow a little through a save and load, so only a range is checked.
            Assert.InRange(loaded.GameMetrics.TimeInGame, TimeSpan.FromHours(3.5), TimeSpan.FromHours(3.6));
        }

        private static MetricsController Metrics()
        {
            // Each call builds a new controller over fresh storage objects, just as a new start of
            // the game would.
            return new MetricsController { GlobalMetricsStorage = new GlobalMetricsDatabaseStorage(), AnalyticsService = new LoggingAnalyticsService() };
        }

        [Fact]
        public void ProfileSavedByTheGameLoadsBackAtTheNextStart()
        {
            var first = Metrics();
            first.Load();
            // The profile is filled after Load, so the values go into the profile that Load
            // produced.
            Fill(first.Metrics);
            first.Save();

            var second = Metrics();
            second.Load();

            AssertIsProfile(second.Metrics);
            // Each Load counts as one opening, so two starts give 2.
            Assert.Equal(2, second.Metrics.GameMetrics.Openings);
            var onDisk = File.ReadAllBytes(FileOf("Steamstellarnet.json"));
            // The raw bytes of Steamstellarnet.json must not contain the achievement name as plain
            // text.
            Assert.DoesNotContain("FirstBlood", System.Text.Encoding.UTF8.GetString(onDisk));
        }

        [Fact]
        public void UnreadablePrefixedFileFallsBackToThePlainOne()
        {
            // Save writes a readable profile, then the prefixed file is overwritten with text that
            // is not a profile, so Load must turn to the plain file.
            new GlobalMetricsDatabaseStorage().Save(Profile());
            File.WriteAllText(FileOf("Steamstellarnet.json"), "not a profile");

            AssertIsProfile(new GlobalMetricsDatabaseStorage().Load());
        }

        [Fact]
        public void NoReadableFileGivesANewProfile()
        {
            // Only the prefixed file exists in this fresh folder, and it is unreadable, so Load
            // has nothing to fall back to.
            File.WriteAllText(FileOf("Steamstellarnet.json"), "not a profile");

            var loaded = new GlobalMetricsDatabaseStorage().Load();

            Assert.Equal(0, loaded.PlayerMetrics.Deaths);
            Assert.Equal(1, loaded.OptionsData.GlassCannonMultiplier);
        }
    }
}
