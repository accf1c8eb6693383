// Stand-in for Steamworks.NET's SteamFriends: the overlay prints the page it would open and raises
// GameOverlayActivated_t (active) for the registered Callback<GameOverlayActivated_t>.
namespace Steamworks
{
    public static class SteamFriends
    {
        public static void ActivateGameOverlayToWebPage(string pchURL)
        {
            if (!SteamAPI.IsRunning)
                return;
            System.Console.WriteLine("Steam overlay: " + pchURL);
            SteamAPI.Post(new GameOverlayActivated_t { m_bActive = 1 });
        }
    }
}
