using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.Scenes.StellarNet.Models;

namespace Assets.Scripts.Scenes.StellarNet.Controls
{
    /// <summary>
    /// The rows of the StellarNet feature tab.
    /// </summary>
    public class StellarNetFeatureListView : ListView<FeatureInfo>
    {
    }
}
