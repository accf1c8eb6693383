/*
 * Copies every ShieldViewConfigOptions setting onto the object's ShieldView and then calls
 * Initialize, so Initialize runs only after all five values are in place.
 */
using Assets.Scripts.Scenes.Components.Elements;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators
{
    public class ShieldConfigurator : SetDefaultPropsConfigurator<ShieldViewConfigOptions>
    {
        public ShieldConfigurator()
        {
        }

        protected override void Configure(GameObject o, GameObjectCreatorParams param, ShieldViewConfigOptions config)
        {
            // The prefab must carry a ShieldView; otherwise view is null and the first assignment
            // throws.
            var view = o.GetComponent<ShieldView>();

            view.AnimationTime = config.AnimationTime;
            view.AnimateShield = config.AnimateShield;
            view.DealsDamage = config.DealsDamage;
            view.Radius = config.Radius;
            view.ShieldColor = config.ShieldColor;
            view.Initialize();
        }
    }
}
