/*
 * Uploads integer scores to Steam leaderboards, resolving each leaderboard name to a Steam handle
 * on first use and caching it in a static dictionary. When the handle is already cached,
 * UpdateScore uploads at once. Otherwise it parks the score and a pending flag in static fields
 * and calls Init, whose find callback caches the handle and calls UpdateScore again to finish the
 * upload. Neither callback fires until SteamAPI.RunCallbacks runs, and FixedUpdate calls it on a
 * timer.
 */
using System.Collections.Generic;
using Assets.Scripts.IOToolkit.Views;
using UnityEngine;

namespace Assets.Scripts.System.Integration.Steam
{
    public class SteamLeaderboards : ViewBase
    {
        static private Dictionary<string, Steamworks.SteamLeaderboard_t> _leaderboards = new Dictionary<string, Steamworks.SteamLeaderboard_t>();
        /// <summary>
        /// With KeepBest, Steam keeps whichever of the stored score and the new score is better.
        /// </summary>
        private const Steamworks.ELeaderboardUploadScoreMethod s_leaderboardMethod = Steamworks.ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest;
        private static bool s_initialized = false;
        private static Steamworks.CallResult<Steamworks.LeaderboardFindResult_t> m_findResult = new Steamworks.CallResult<Steamworks.LeaderboardFindResult_t>();
        private static Steamworks.CallResult<Steamworks.LeaderboardScoreUploaded_t> m_uploadResult = new Steamworks.CallResult<Steamworks.LeaderboardScoreUploaded_t>();

        // The next time callbacks are run
        private float _nextTime;

        protected override void Start()
        {
            base.Start();
            // Time.time is in seconds, so the first callback pump happens 2000 seconds after
            // Start.
            _nextTime = Time.time + 2000f;
        }

        void FixedUpdate()
        {
            if (Time.time >= _nextTime)
            {
                // The timer is rescheduled before pumping, so the next pump is again 2000 seconds
                // later.
                _nextTime = Time.time + 2000.0f;
                Steamworks.SteamAPI.RunCallbacks();
            }
        }
        static public void UpdateScore(int score, string leaderboard)
        {
            if (_leaderboards.ContainsKey(leaderboard))
            {
                Steamworks.SteamLeaderboard_t leaderboardSteam = _leaderboards[leaderboard];
                Debug.Log("uploading score(" + score + ") to steam leaderboard(" + leaderboard + ")");
                // No extra detail data is sent (null array, count 0). The call returns a handle
                // that is completed later during RunCallbacks.
                var hSteamApiCall = Steamworks.SteamUserStats.UploadLeaderboardScore(leaderboardSteam, s_leaderboardMethod, score, null, 0);
                m_uploadResult.Set(hSteamApiCall, OnLeaderboardUploadResult);
            }
            else
            {
                // The score and the pending flag are kept so that OnLeaderboardFindResult can
                // retry the upload once the handle is known.
                _lastScore = score;
                _updateLeaderboard = true;
                Init(leaderboard);
            }
        }
        public static void Init(string leaderboard)
        {
            // The find callback carries no name, so it is stored here and used as the dictionary
            // key when the result arrives.
            _lastLeaderName = leaderboard;
            Steamworks.SteamAPICall_t hSteamApiCall = Steamworks.SteamUserStats.FindLeaderboard(leaderboard);
            m_findResult.Set(hSteamApiCall, OnLeaderboardFindResult);
        }

        static string _lastLeaderName;
        static private void OnLeaderboardFindResult(Steamworks.LeaderboardFindResult_t pCallback, bool failure)
        {
            Debug.Log("STEAM LEADERBOARDS: Found - " + pCallback.m_bLeaderboardFound + " leaderboardID - " + pCallback.m_hSteamLeaderboard.m_SteamLeaderboard);
            // The handle is cached whatever m_bLeaderboardFound says, and the failure flag is not
            // checked.
            _leaderboards.Add(_lastLeaderName, pCallback.m_hSteamLeaderboard);

            if(_updateLeaderboard)
            {
                UpdateScore(_lastScore, _lastLeaderName);
                // The flag is cleared after the retry. By then the name is cached, so UpdateScore
                // takes the upload branch and does not re-enter Init.
                _updateLeaderboard = false;
            }
        }

        static private void OnLeaderboardUploadResult(Steamworks.LeaderboardScoreUploaded_t pCallback, bool failure)
        {
            Debug.Log("STEAM LEADERBOARDS: failure - " + failure + " Completed - " + pCallback.m_bSuccess + " NewScore: " + pCallback.m_nGlobalRankNew + " Score " + pCallback.m_nScore + " HasChanged - " + pCallback.m_bScoreChanged);
        }
        static int _lastScore = 0;
        static bool _updateLeaderboard = false;
    }
}
