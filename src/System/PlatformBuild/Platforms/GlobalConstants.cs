/*
 * Exposes the analytics key pair as public constants, usable outside this assembly.
 */
namespace Assets.Scripts.System.PlatformBuild.Platforms
{
    public class GlobalConstants
    {
        public const string GameAnalyticsId = "YOUR_GAMEANALYTICS_GAME_KEY";
        public const string GameAnalyticsSecret = "YOUR_GAMEANALYTICS_SECRET_KEY";
    }
}
