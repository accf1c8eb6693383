using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.Scenes.StellarNet.Models;

namespace Assets.Scripts.Scenes.StellarNet.Controls
{
    /// <summary>
    /// Keeps the selected row of the spacecraft tab in view.
    /// </summary>
    public class StellarNetSpacecraftScroll : ListViewVerticalScroll<SpacecraftInfo>
    {
    }
}
