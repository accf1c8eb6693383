/*
 * Bridges game metrics to Steam. On Start it subscribes to MetricsController changes, requests the
 * current Steam stats, writes the install state of three DLCs into the options data, calls
 * OfferConsumables and logs the DLC flags. Each later metrics change, while Steam is initialized,
 * stores the pending stats. A change named RunMetrics also starts a coroutine that pushes newly
 * completed achievement ids to Steam. _syncedAchs remembers ids Steam has confirmed, so later runs
 * skip them. GetAchs logs each achievement index with its API name, and TestStats sets a fixed
 * list of stats to zero and logs whether each write was accepted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Controllers;
using UnityEngine;

namespace Assets.Scripts.System.Integration.Steam
{
    public class SteamStatManager : ViewBase
    {
        private const uint GoldDlcAppId = 0u;
        private const uint ExtraSpacecraftsDlcAppId = 0u;
        private const uint OstAppId = 0u;

        [Inject]
        public MetricsController MetricsController { get; set; }
        [Inject]
        public AchievementController AchievementController { get; set; }
        [Inject]
        public CartdridgeController CartdridgeController { get; set; }

        /// <summary>
        /// Holds achievement ids that Steam reported as achieved. These are excluded from each
        /// refresh.
        /// </summary>
        private readonly List<string> _syncedAchs = new List<string>(); 
        protected override void Start()
        {
            base.Start();
            MetricsController.PropertyChanged += MetricsController_PropertyChanged;
            Steamworks.SteamUserStats.RequestCurrentStats();

            MetricsController.Metrics.OptionsData.IsGoldDlcUnlocked = Steamworks.SteamApps.BIsDlcInstalled(new Steamworks.AppId_t(GoldDlcAppId));
            MetricsController.Metrics.OptionsData.IsExtraSpacecraftsDlcUnlocked = Steamworks.SteamApps.BIsDlcInstalled(new Steamworks.AppId_t(ExtraSpacecraftsDlcAppId));
            MetricsController.Metrics.OptionsData.IsOstUnlocked = Steamworks.SteamApps.BIsDlcInstalled(new Steamworks.AppId_t(OstAppId));
            // OfferConsumables runs after all three DLC flags have been written.
            CartdridgeController.OfferConsumables();
            Debug.LogFormat("DLCs Gold:{0} | ExtraShip:{1} | OST:{2}",
                MetricsController.Metrics.OptionsData.IsGoldDlcUnlocked,
                MetricsController.Metrics.OptionsData.IsExtraSpacecraftsDlcUnlocked,
                MetricsController.Metrics.OptionsData.IsOstUnlocked);
        }

        void GetAchs()
        {
            var count = Steamworks.SteamUserStats.GetNumAchievements();
            var sb = new StringBuilder();
            for (uint i = 0; i < count; i++)
            {
                // Achievement indices run from 0 to count - 1, and each line pairs the index with
                // its API name.
                sb.AppendFormat("{0}\t-\t{1}\n", i, Steamworks.SteamUserStats.GetAchievementName(i));
            }
            Debug.LogFormat("Total Achs {0}\n{1}", count, sb.ToString());
        }

        void TestStats()
        {
            var stats = new string[]
            {
                "PlayTime",
                "RunsFullyCompleted",
                "ConsumableTotalUsages",
                "Deaths",

                "LevelsCleared",
                "BossVisits",
                "FinalBossVisits",
                "MerchantVisits",
                "RegularVisits",


                "Kills",
                "BossKills",
                "PerksUsedUnique"
            };

            var sb = new StringBuilder();
            foreach (var stat in stats)
            {
                bool result = false;
                // PlayTime goes through the float overload of SetStat and every other stat through
                // the int overload. This matches the FloatStats list in MilestoneBase.
                if (stat == "PlayTime")
                {
                    result = Steamworks.SteamUserStats.SetStat(stat, 0f);
                }
                else
                {
                    result = Steamworks.SteamUserStats.SetStat(stat, 0);
                }
                sb.AppendFormat("Stat:\t{0}\t-\t{1}\n", stat, result);
            }

            Debug.Log(sb.ToString());
        }

        void MetricsController_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Stats are stored on every property change, before the name filter below. Only
            // RunMetrics changes go on to the achievement sync.
            if (SteamManager.Initialized)
            {
                Steamworks.SteamUserStats.StoreStats();
            }
            else
            {
                return;
            }

            if (e.PropertyName != "RunMetrics")
                return;

            StartCoroutine(RefreshAchievements());
        }

        IEnumerator RefreshAchievements()
        {
            // Except also removes duplicates, so each completed id is handled once per refresh.
            var completedAchs = AchievementController.CompletedAchievementIds.Except(_syncedAchs).ToList();
            for (var i = 0; i < completedAchs.Count; i++)
            {
                var completedAch = completedAchs[i];
                try
                {
                    bool currentStatus;
                    // If GetAchievement returns false, the id is not added to _syncedAchs and is
                    // tried again on the next RunMetrics change.
                    if (Steamworks.SteamUserStats.GetAchievement(completedAch, out currentStatus))
                    {
                        if (!currentStatus)
                        {
                            // The return value of SetAchievement replaces the status, so an id
                            // counts as synced only when Steam accepted the unlock.
                            currentStatus = Steamworks.SteamUserStats.SetAchievement(completedAch);
                        }

                        if (currentStatus)
                        {
                            _syncedAchs.Add(completedAch);
                        }
                    }
                }
                catch (Exception)
                {
                }

                // The check is true at i = 0, 10, 20 and so on. With 25 ids the coroutine pauses
                // for 0.1 seconds three times, after indices 0, 10 and 20.
                if (i%10 == 0) // run comm every 10 iterations
                    yield return new WaitForSeconds(0.1f);
            }
        }
    }
}
