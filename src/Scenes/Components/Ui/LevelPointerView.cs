using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Components.Ui.Model.Graphs;
using Assets.Scripts.System.Models.Levels;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Components.Ui
{
    /// <summary>
    /// One level of the run map, drawn at its graph point, with its level's name.
    /// </summary>
    public class LevelPointerView : ViewBase
    {
        public Text Name;

        public GraphPoint<LevelDetails> GraphPoint { get; set; }

        private void Update()
        {
            // The names are written on a pool thread, so a level's may come after its pointer.
            Name.text = GraphPoint.Item.Name;
        }
    }
}
