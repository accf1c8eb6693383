using Assets.Scripts.Scenes.Components.Ui.Primitives;

namespace Assets.Scripts.Scenes.StellarNet.Controls
{
    /// <summary>
    /// The StellarNet tabs, one page per entry.
    /// </summary>
    public class StellarNetItemListView : ListView<bool>
    {
    }
}
