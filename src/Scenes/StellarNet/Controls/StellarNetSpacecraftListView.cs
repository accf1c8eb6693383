using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.Scenes.StellarNet.Models;

namespace Assets.Scripts.Scenes.StellarNet.Controls
{
    /// <summary>
    /// The rows of the StellarNet spacecraft tab.
    /// </summary>
    public class StellarNetSpacecraftListView : ListView<SpacecraftInfo>
    {
    }
}
