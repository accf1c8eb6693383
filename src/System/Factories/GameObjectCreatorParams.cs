using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories
{
    /// <summary>
    /// What a creator and a configurator need to make an object: where, under what, with which
    /// name, tag and layer, and the options its configurator reads.
    /// </summary>
    public class GameObjectCreatorParams
    {
        public GameObjectCreatorParams()
        {
            Rotation = Quaternion.identity;
        }

        public string Name { get; set; }
        public GameObject Parent { get; set; }
        public Vector3 Position { get; set; }
        public Quaternion Rotation { get; set; }
        public string Tag { get; set; }
        public string Layer { get; set; }
        public GameObjectConfigurationOptions Param { get; set; }

        /// <summary>
        /// The object is made ahead of use and goes straight into its creator's pool.
        /// </summary>
        public bool PreInstantiate { get; set; }
    }
}
