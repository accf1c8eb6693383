// Stand-in for Steamworks.NET's SteamController (Steam controller input): no Steam controller is connected.
namespace Steamworks
{
    /// <summary>
    /// GetConnectedControllers always returns 0 here, unlike Steamworks, which reports connected
    /// controllers.
    /// </summary>
    public static class SteamController
    {
        private static bool s_open;

        public static bool Init()
        {
            s_open = SteamAPI.IsRunning;
            return s_open;
        }

        public static void RunFrame()
        {
        }

        public static int GetConnectedControllers(ControllerHandle_t[] handlesOut)
        {
            return 0;
        }

        public static bool Shutdown()
        {
            bool wasOpen = s_open;
            s_open = false;
            return wasOpen;
        }
    }
}
