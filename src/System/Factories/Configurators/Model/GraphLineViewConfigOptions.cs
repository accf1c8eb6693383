/*
 * Options for a UI graph line view. They carry a GraphLine of LevelDetails, and the canvas comes
 * from the UI options base.
 */
using Assets.Scripts.Scenes.Components.Ui.Model.Graphs;
using Assets.Scripts.System.Models.Levels;

namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class GraphLineViewConfigOptions : UiGameObjectConfigurationOptions
    {
        public GraphLineViewConfigOptions()
        {
        }

        public GraphLine<LevelDetails> GraphLine { get; set; }
    }
}
