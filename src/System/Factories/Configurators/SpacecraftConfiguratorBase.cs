/*
 * Shared step for spacecraft configurators: puts the options' Spacecraft model on the first
 * SpacecraftView found on the object or its children, then logs the spawn.
 */
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators
{
    public class SpacecraftConfiguratorBase<T>
        : SetDefaultPropsConfigurator<T>
        where T : SpacecraftViewConfigOptions
    {
        public SpacecraftConfiguratorBase()
        {
        }

        protected override void Configure(GameObject o,
                                          GameObjectCreatorParams param,
                                          T config)
        {
            // Searching children lets the view sit below the root object.
            var v = o.GetComponentInChildren<Scenes.Levels.Views.SpacecraftView>();
            v.Spacecraft = config.Spacecraft;

            Slam.Log.Instance.SpacecraftSpawn(config.Spacecraft);
        }
    }
}
