// Stand-in for Steamworks.NET's SteamApps: no DLC is owned. Only a test's own call to
// SteamTestHooks.SetDlcOwned may change that.
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamApps
    {
        private static readonly HashSet<uint> s_ownedDlcs = new HashSet<uint>();

        public static bool BIsDlcInstalled(AppId_t appID)
        {
            return SteamAPI.IsRunning && s_ownedDlcs.Contains(appID.m_AppId);
        }

        internal static void SetDlcOwned(uint appId, bool owned)
        {
            if (owned)
                s_ownedDlcs.Add(appId);
            else
                s_ownedDlcs.Remove(appId);
        }
    }
}
