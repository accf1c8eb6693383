/*
 * Options for an effect icon. They pair an FxBehaviours value with a target Transform.
 */
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class FxIconConfigOptions : GameObjectConfigurationOptions
    {
        public FxIconConfigOptions()
        {
        }

        public FxBehaviours Behaviours { get; set; }
        public Transform Target { get; set; }
    }
}
