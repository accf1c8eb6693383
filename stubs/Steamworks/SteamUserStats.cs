// Stand-in for Steamworks.NET's SteamUserStats: user stats, achievements and leaderboards kept in memory
// for the run. Every call fails (false, or an invalid call handle) while the stand-in client is not started.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamUserStats
    {
        private static readonly Dictionary<string, object> s_stats = new Dictionary<string, object>();
        private static readonly List<string> s_achievementNames = new List<string>();
        private static readonly Dictionary<string, bool> s_achievements = new Dictionary<string, bool>();
        private static readonly List<string> s_leaderboardNames = new List<string>();
        private static readonly Dictionary<string, int?> s_leaderboards = new Dictionary<string, int?>();
        private static bool s_statsReceived;

        public static bool RequestCurrentStats()
        {
            if (!SteamAPI.IsRunning)
                return false;
            s_statsReceived = true;
            return true;
        }

        /// <summary>
        /// Only reports success once stats were requested; nothing is saved, and unlike Steam, no
        /// UserStatsStored_t callback is posted.
        /// </summary>
        public static bool StoreStats()
        {
            return SteamAPI.IsRunning && s_statsReceived;
        }

        public static bool SetStat(string pchName, int nData)
        {
            return SetStatValue(pchName, nData);
        }

        public static bool SetStat(string pchName, float fData)
        {
            return SetStatValue(pchName, fData);
        }

        private static bool SetStatValue(string name, object value)
        {
            if (!SteamAPI.IsRunning || string.IsNullOrEmpty(name))
                return false;
            s_stats[name] = value;
            return true;
        }

        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            pbAchieved = false;
            if (!SteamAPI.IsRunning || string.IsNullOrEmpty(pchName))
                return false;
            // Any non-empty name is accepted and registered as unachieved on first use, unlike
            // Steam, which returns false for an achievement the app does not define.
            pbAchieved = Achievement(pchName);
            return true;
        }

        public static bool SetAchievement(string pchName)
        {
            if (!SteamAPI.IsRunning || string.IsNullOrEmpty(pchName))
                return false;
            Achievement(pchName);
            s_achievements[pchName] = true;
            return true;
        }

        public static uint GetNumAchievements()
        {
            return SteamAPI.IsRunning ? (uint)s_achievementNames.Count : 0u;
        }

        public static string GetAchievementName(uint iAchievement)
        {
            if (!SteamAPI.IsRunning || iAchievement >= s_achievementNames.Count)
                return string.Empty;
            return s_achievementNames[(int)iAchievement];
        }

        private static bool Achievement(string name)
        {
            bool achieved;
            if (!s_achievements.TryGetValue(name, out achieved))
            {
                s_achievementNames.Add(name);
                s_achievements[name] = false;
            }
            return achieved;
        }

        public static SteamAPICall_t FindLeaderboard(string pchLeaderboardName)
        {
            if (!SteamAPI.IsRunning || string.IsNullOrEmpty(pchLeaderboardName))
                return SteamAPICall_t.Invalid;
            if (!s_leaderboards.ContainsKey(pchLeaderboardName))
            {
                s_leaderboardNames.Add(pchLeaderboardName);
                s_leaderboards[pchLeaderboardName] = null;
            }
            var handle = new SteamLeaderboard_t((ulong)(s_leaderboardNames.IndexOf(pchLeaderboardName) + 1));
            // Every board is reported as found and is created empty on first request, whereas
            // Steam reports an unknown board as not found.
            return SteamAPI.QueueCall(new LeaderboardFindResult_t { m_hSteamLeaderboard = handle, m_bLeaderboardFound = 1 });
        }

        public static SteamAPICall_t UploadLeaderboardScore(SteamLeaderboard_t hSteamLeaderboard,
            ELeaderboardUploadScoreMethod eLeaderboardUploadScoreMethod, int nScore, int[] pScoreDetails, int cScoreDetailsCount)
        {
            int index = (int)hSteamLeaderboard.m_SteamLeaderboard - 1;
            if (!SteamAPI.IsRunning || index < 0 || index >= s_leaderboardNames.Count)
                return SteamAPICall_t.Invalid;
            string name = s_leaderboardNames[index];
            int? previous = s_leaderboards[name];
            // For KeepBest, a higher score always counts as better here, whatever sort order Steam
            // would give the board, and the score details are ignored.
            bool changed = !previous.HasValue
                || eLeaderboardUploadScoreMethod == ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodForceUpdate
                || (eLeaderboardUploadScoreMethod == ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest && nScore > previous.Value);
            if (changed)
                s_leaderboards[name] = nScore;
            // This client is the board's only entry, so its rank is 1 once it holds a score.
            return SteamAPI.QueueCall(new LeaderboardScoreUploaded_t
            {
                m_bSuccess = 1,
                m_hSteamLeaderboard = hSteamLeaderboard,
                m_nScore = nScore,
                m_bScoreChanged = (byte)(changed ? 1 : 0),
                m_nGlobalRankNew = 1,
                m_nGlobalRankPrevious = previous.HasValue ? 1 : 0
            });
        }

        /// <summary>The score a leaderboard holds, for tests (null when the board has none).</summary>
        internal static int? LeaderboardScore(string name)
        {
            int? score;
            return s_leaderboards.TryGetValue(name, out score) ? score : null;
        }

        internal static bool IsAchieved(string name)
        {
            bool achieved;
            return s_achievements.TryGetValue(name, out achieved) && achieved;
        }
    }
}
