/*
 * Holds analytics keys and platform identifiers. PlatformName is a mutable static field, unlike
 * the constants beside it.
 */
namespace Assets.Scripts.System.PlatformBuild.Platforms
{
    internal class GameConstants
    {
        public const string GameAnalyticsId = "YOUR_GAMEANALYTICS_GAME_KEY";
        public const string GameAnalyticsSecret = "YOUR_GAMEANALYTICS_SECRET_KEY";
        public static string PlatformName = "Steam";
        public const string Id = "Steam";
    }
}
