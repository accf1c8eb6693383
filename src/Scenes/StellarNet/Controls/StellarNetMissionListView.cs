using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.Scenes.StellarNet.Models;

namespace Assets.Scripts.Scenes.StellarNet.Controls
{
    /// <summary>
    /// The rows of the StellarNet mission tab.
    /// </summary>
    public class StellarNetMissionListView : ListView<MissionInfo>
    {
    }
}
