/*
 * Settings for a 2D point effector: how strong the force is and how it is applied, which layers it
 * affects and how far it reaches.
 */
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class PointEffectorConfigOptions : GameObjectConfigurationOptions
    {
        public PointEffectorConfigOptions()
        {
        }

        public float ForceMagnitude { get; set; }
        public EffectorForceMode2D ForceMode { get; set; }
        public int EffectLayers { get; set; }
        public float Radius { get; set; }
    }
}
