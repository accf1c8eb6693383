/*
 * After the shared tag, layer, name and parent setup, passes the options' Radar to the object's
 * RadarView through Setup. The prefab must carry a RadarView or the call throws.
 */
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators
{
    public class RadarViewConfigurator
        : SetDefaultPropsConfigurator<RadarViewConfigOptions>
    {
        public RadarViewConfigurator()
        {
        }

        protected override void Configure(GameObject o,
                                          GameObjectCreatorParams param,
                                          RadarViewConfigOptions config)
        {
            o.GetComponent<RadarView>().Setup(config.Radar);
        }
    }
}
