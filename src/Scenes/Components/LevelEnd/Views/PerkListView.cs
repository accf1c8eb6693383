/*
 * A list view of IFeature items. All its behavior comes from ListView.
 */
namespace Assets.Scripts.Scenes.Components.LevelEnd.Views
{
    using Assets.Scripts.Scenes.Components.Ui.Primitives;
    using Assets.Scripts.System.Features;

    public class PerkListView : ListView<IFeature>
    {
    }
}
