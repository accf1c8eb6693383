using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators
{
    /// <summary>
    /// Gives an effect icon the movement its options name: outwards, upwards, or towards a target.
    /// </summary>
    public class FxIconConfigurator : SetDefaultPropsConfigurator<FxIconConfigOptions>
    {
        /// <summary>
        /// An icon drawn to a target fades over the half second an upward icon lives.
        /// </summary>
        private const float FadeToTargetLifetime = 0.5f;
        private const float FadeToTargetSpeed = 2.6f;

        public FxIconConfigurator()
        {
        }

        protected override void Configure(GameObject o, GameObjectCreatorParams param, FxIconConfigOptions config)
        {
            switch (config.Behaviours)
            {
                case FxBehaviours.Radial:
                    o.AddComponent<RadialFxBehaviour>();
                    break;
                case FxBehaviours.Upwards:
                    o.AddComponent<UpwardFxBehaviour>();
                    break;
                case FxBehaviours.FadeToTarget:
                    var fade = o.AddComponent<FadeToTargetFxBehaviour>();
                    fade.Target = config.Target;
                    fade.Lifetime = FadeToTargetLifetime;
                    fade.Speed = FadeToTargetSpeed;
                    break;
            }
        }
    }
}
