/*
 * Exposes menu texts as static properties that look up each string through ResourceManager on
 * every read. A text therefore follows the language in effect at that moment, and nothing is
 * cached here.
 */
using Assets.Scripts.IOToolkit.Resources;

namespace Assets.Scripts.System.Resources
{
    /// <summary>
    /// Menu strings in the current language.
    /// </summary>
    public static class MenuStringResources
    {
        /// <summary>
        /// Every key equals its property name, so renaming a property does not rename the resource
        /// key it reads.
        /// </summary>
        public static string SpacecraftUnlockedTitle { get { return ResourceManager.GetString("SpacecraftUnlockedTitle"); } }

        public static string SpacecraftUnlockedFormat { get { return ResourceManager.GetString("SpacecraftUnlockedFormat"); } }

        public static string GameStart { get { return ResourceManager.GetString("GameStart"); } }

        public static string GameQuit { get { return ResourceManager.GetString("GameQuit"); } }

        public static string GameContinue { get { return ResourceManager.GetString("GameContinue"); } }

        public static string GameTutorial { get { return ResourceManager.GetString("GameTutorial"); } }

        public static string GameAbout { get { return ResourceManager.GetString("GameAbout"); } }

        public static string GameOptions { get { return ResourceManager.GetString("GameOptions"); } }

        public static string GetReward { get { return ResourceManager.GetString("GetReward"); } }
    }
}
