/*
 * Template for configurators: Configurate first applies the common tag, layer, name and parent
 * from the creator parameters. It then hands off to the subclass's Configure with the typed
 * options, so subclass code can overwrite any of these defaults.
 */
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators
{
    public abstract class SetDefaultPropsConfigurator<T>
        : GameObjectConfiguratorBase<T>
        where T : GameObjectConfigurationOptions
    {
        protected SetDefaultPropsConfigurator()
        {
        }

        protected override void Configurate(GameObject o,
                                            GameObjectCreatorParams param,
                                            T config)
        {
            o.tag = param.Tag;
            o.layer = LayerMask.NameToLayer(param.Layer);
            o.name = param.Name;

            // With no Parent, the object stays where it was created in the hierarchy. Assigning
            // transform.parent keeps the object's world position.
            if (param.Parent != null)
            {
                o.transform.parent = param.Parent.transform;
            }

            Configure(o, param, config);
        }

        protected abstract void Configure(GameObject o,
                                          GameObjectCreatorParams param,
                                          T config);
    }
}
