/*
 * Checks that a Steam leaderboard keeps a player's best score. The SteamManager scene starts the
 * Steam client, each score goes out through SteamLeaderboards, and SteamTestHooks reads the stored
 * value back a few frames later, once the asynchronous calls have finished.
 */
using Assets.Scripts.System.Integration.Steam;
using Steamworks;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Integration
{
    public class SteamLeaderboardsTests
    {
        [Fact]
        public void EndlessBoardKeepsTheBestWave()
        {
            Player.Reset();
            Player.RegisterScene("Steam", () => new GameObject("SteamManager").AddComponent<SteamManager>());
            Player.LoadScene("Steam");
            Assert.True(SteamManager.Initialized);

            // The first score finds the board, then uploads once the find result arrives.
            SteamLeaderboards.UpdateScore(12, "EndlessHard");
            Player.RunFrames(3);
            Assert.Equal(12, SteamTestHooks.LeaderboardScore("EndlessHard"));

            // A lower score must leave the stored 12 in place.
            SteamLeaderboards.UpdateScore(7, "EndlessHard");
            Player.RunFrames(2);
            Assert.Equal(12, SteamTestHooks.LeaderboardScore("EndlessHard"));

            SteamLeaderboards.UpdateScore(15, "EndlessHard");
            Player.RunFrames(2);
            Assert.Equal(15, SteamTestHooks.LeaderboardScore("EndlessHard"));
        }
    }
}
