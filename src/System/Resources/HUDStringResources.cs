using Assets.Scripts.IOToolkit.Resources;

namespace Assets.Scripts.System.Resources
{
    /// <summary>
    /// In-level HUD strings in the current language.
    /// </summary>
    public static class HUDStringResources
    {
        public static string SpacecraftFactory { get { return ResourceManager.GetString("SpacecraftFactory"); } }

        public static string Of { get { return ResourceManager.GetString("Of"); } }
    }
}
