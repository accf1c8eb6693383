/*
 * Copies force magnitude, force mode and layer mask from the options to the object's
 * PointEffector2D, and the radius to its CircleCollider2D. It then starts the PointEffectorView in
 * a state chosen from the sign of the force.
 */
using Assets.Scripts.Scenes.Components.Elements;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators
{
    public class PointEffectorConfigurator : SetDefaultPropsConfigurator<PointEffectorConfigOptions>
    {
        public PointEffectorConfigurator()
        {
        }

        protected override void Configure(GameObject o, GameObjectCreatorParams param, PointEffectorConfigOptions config)
        {
            var pointEffector = o.GetComponent<PointEffector2D>();
            pointEffector.forceMagnitude = config.ForceMagnitude;
            pointEffector.forceMode = config.ForceMode;
            pointEffector.colliderMask = config.EffectLayers;

            var collider = o.GetComponent<CircleCollider2D>();
            collider.radius = config.Radius;

            var pointEffectorView = o.GetComponent<PointEffectorView>();

            // Only a strictly positive magnitude gives Attracting. Zero and negative values, such
            // as -10, fall through to Repelling.
            if (config.ForceMagnitude > 0)
            {
                pointEffectorView.Initialize(PointEffectorView.EffectorState.Attracting);
            }
            else
            {
                pointEffectorView.Initialize(PointEffectorView.EffectorState.Repelling);
            }
        }
    }
}
