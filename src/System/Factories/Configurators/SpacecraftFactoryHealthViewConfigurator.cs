/*
 * Places a factory health UI element under the canvas given in the options, names it, and
 * initializes its SpacecraftFactoryHealthView with the spacecraft name and needed kills. The class
 * derives from the UI base rather than the default-props base, so no tag or layer is set here.
 */
using Assets.Scripts.Scenes.Levels.Ui;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators
{
    public class SpacecraftFactoryHealthViewConfigurator :
        UiGameObjectConfiguratorBase<SpacecraftFactoryHealthViewConfigOptions>
    {
        public SpacecraftFactoryHealthViewConfigurator()
        {
        }

        protected override void Configurate(GameObject gameObject,
                                            GameObjectCreatorParams
                                                gameObjectCreatorParams,
                                            SpacecraftFactoryHealthViewConfigOptions
                                                config)
        {
            gameObject.transform.localPosition = config.Position;
            // Passing false for worldPositionStays keeps the local position set on the line above,
            // so Position ends up relative to the canvas.
            gameObject.transform.SetParent(config.Canvas.transform,
                                           false);
            gameObject.name = gameObjectCreatorParams.Name;

            var healthView = gameObject.GetComponent<SpacecraftFactoryHealthView>();

            healthView.Initialize(config.SpacecraftName, config.NeededKills);
        }
    }
}
