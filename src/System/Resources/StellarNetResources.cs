using Assets.Scripts.IOToolkit.Resources;

namespace Assets.Scripts.System.Resources
{
    /// <summary>
    /// StellarNet (statistics) strings in the current language.
    /// </summary>
    public static class StellarNetResources
    {
        public static string FlightTimeDisplayFormat { get { return ResourceManager.GetString("FlightTimeDisplayFormat"); } }
    }
}
