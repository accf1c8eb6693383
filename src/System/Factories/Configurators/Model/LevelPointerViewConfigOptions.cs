/*
 * Options read by LevelPointerViewConfigurator. The graph point supplies both the marker's local
 * position and its view data, and the canvas comes from the UI base.
 */
using Assets.Scripts.Scenes.Components.Ui.Model.Graphs;
using Assets.Scripts.System.Models.Levels;

namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class LevelPointerViewConfigOptions : UiGameObjectConfigurationOptions
    {
        public LevelPointerViewConfigOptions()
        {
        }

        public GraphPoint<LevelDetails> GraphPoint { get; set; }
    }
}
