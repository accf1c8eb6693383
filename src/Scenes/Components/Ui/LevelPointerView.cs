using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Components.Ui.Model.Graphs;
using Assets.Scripts.System.Models.Levels;

namespace Assets.Scripts.Scenes.Components.Ui
{
    /// <summary>
    /// One level of the run map, drawn at its graph point.
    /// </summary>
    public class LevelPointerView : ViewBase
    {
        public GraphPoint<LevelDetails> GraphPoint { get; set; }
    }
}
