using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators
{
    /// <summary>
    /// Draws a map line on the canvas between the points it joins.
    /// </summary>
    public class GraphLineViewConfigurator : UiGameObjectConfiguratorBase<GraphLineViewConfigOptions>
    {
        protected override void Configurate(GameObject gameObject, GameObjectCreatorParams gameObjectCreatorParams, GraphLineViewConfigOptions config)
        {
            gameObject.transform.SetParent(config.Canvas.transform, false);
            gameObject.GetComponent<GraphLineView>().SetPoints(config.GraphLine.Start.Position, config.GraphLine.End.Position);
        }
    }
}
