/*
 * Builds the views of a level graph on a given canvas, with one LevelPointerView per graph point
 * and one GraphLineView per graph line. Each is created through GameObjectController at the
 * origin, with a config object that carries the canvas and the graph element.
 */
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.Scenes.Components.Ui.Model.Graphs;
using Assets.Scripts.System.Factories;
using Assets.Scripts.System.Factories.Configurators.Model;
using Assets.Scripts.System.Models.Levels;
using UnityEngine;

namespace Assets.Scripts.System.Controllers
{
    public class UiCreatorController
    {
        [Inject]
        public GameObjectController GameObjectController { get; set; }

        public void CreateLevelPointer(GraphPoint<LevelDetails> p, GameObject canvas)
        {
            GameObjectController.Instantiate<LevelPointerView>(
                new GameObjectCreatorParams
                {
                    Position = Vector3.zero,
                    Param = new LevelPointerViewConfigOptions
                    {
                        Canvas = canvas,
                        GraphPoint = p
                    },
                    Layer = "UI"
                });
        }

        public void CreateGraphLine(GraphLine<LevelDetails> l, GameObject canvas)
        {
            // No Layer is given here, unlike the pointer, which is placed on the UI layer.
            GameObjectController.Instantiate<GraphLineView>(
               new GameObjectCreatorParams
               {
                   Position = Vector3.zero,
                   Param = new GraphLineViewConfigOptions
                   {
                       Canvas = canvas,
                       GraphLine = l
                   }
               });
        }
    }
}
