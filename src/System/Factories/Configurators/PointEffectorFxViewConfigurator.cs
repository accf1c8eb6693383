/*
 * Starts the effector's visual effect in its attracting or repelling form at the configured
 * radius, chosen by the FxDirection option.
 */
using Assets.Scripts.Scenes.Levels.Views.FX;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators
{
    public class PointEffectorFxViewConfigurator : SetDefaultPropsConfigurator<PointEffectorFxViewConfigOptions>
    {
        public PointEffectorFxViewConfigurator()
        {
        }

        protected override void Configure(GameObject o, GameObjectCreatorParams param, PointEffectorFxViewConfigOptions config)
        {
            if (config.FxDirection == PointEffectorFxViewConfigOptions.PointEffectorFxMode.Attracting)
            {
                o.GetComponent<PointEffectorFxView>().InitialzeAsAttracting(config.Radius);
            }

            else if (config.FxDirection == PointEffectorFxViewConfigOptions.PointEffectorFxMode.Repelling)
            {
                o.GetComponent<PointEffectorFxView>().InitialzeAsRepelling(config.Radius);
            }

            else
            {
                // For any FxDirection other than the two handled values, this error is logged and
                // nothing more happens. The view is left uninitialized, and the spawn continues
                // without an exception.
                Debug.LogError("PointEffectorFx was not given a mode.");
            }
        }
    }
}
