using Assets.Scripts.IOToolkit.Resources;

namespace Assets.Scripts.System.Resources
{
    /// <summary>
    /// Names of ship and weapon properties in the current language.
    /// </summary>
    public static class PropertyNamesResources
    {
        public static string EmptySlot { get { return ResourceManager.GetString("EmptySlot"); } }
    }
}
