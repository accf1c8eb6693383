using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.System.Features;

namespace Assets.Scripts.System.Resources
{
    /// <summary>
    /// Display names of features (perks, consumables) and of cartridge rewards, which name a
    /// feature by its Id: the strings table holds the name under the Id.
    /// </summary>
    public static class ResourceHelper
    {
        public static string GetName(IFeature feature)
        {
            return GetName(feature.Id);
        }

        public static string GetName(string featureId)
        {
            return ResourceManager.GetString(featureId);
        }
    }
}
