// Test-only access to the Steamworks stand-in (no Steam client here): tests own DLC ownership and read
// what the stand-in holds. The game never calls this.
namespace Steamworks
{
    public static class SteamTestHooks
    {
        /// <summary>Test only: makes the stand-in answer that the DLC is owned (or not).</summary>
        public static void SetDlcOwned(uint appId, bool owned)
        {
            SteamApps.SetDlcOwned(appId, owned);
        }

        public static int? LeaderboardScore(string name)
        {
            return SteamUserStats.LeaderboardScore(name);
        }

        public static bool IsAchievementSet(string name)
        {
            return SteamUserStats.IsAchieved(name);
        }
    }
}
