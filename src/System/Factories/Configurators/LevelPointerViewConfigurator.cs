/*
 * Places a newly created level marker on the canvas named in its options, moves it to its graph
 * point's position and gives that point to the marker's LevelPointerView.
 */
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators
{
    /// <summary>
    /// Places a level marker on the map's canvas at its graph point.
    /// </summary>
    public class LevelPointerViewConfigurator : UiGameObjectConfiguratorBase<LevelPointerViewConfigOptions>
    {
        protected override void Configurate(GameObject gameObject, GameObjectCreatorParams gameObjectCreatorParams, LevelPointerViewConfigOptions config)
        {
            // Passing false keeps local coordinates, so the position set next is measured from the
            // canvas.
            gameObject.transform.SetParent(config.Canvas.transform, false);
            gameObject.transform.localPosition = config.GraphPoint.Position;
            // The prefab must carry a LevelPointerView, or GetComponent returns null and this
            // throws.
            gameObject.GetComponent<LevelPointerView>().GraphPoint = config.GraphPoint;
        }
    }
}
