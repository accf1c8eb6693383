// Stand-in for Steamworks.NET's LeaderboardFindResult_t: the result of SteamUserStats.FindLeaderboard.
namespace Steamworks
{
    public struct LeaderboardFindResult_t
    {
        public SteamLeaderboard_t m_hSteamLeaderboard;
        public byte m_bLeaderboardFound;
    }
}
