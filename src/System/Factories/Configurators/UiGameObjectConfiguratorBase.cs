/*
 * Base for UI configurators: the public Configure pulls the typed options out of the creator
 * parameters and passes them to the subclass's Configurate. ConfigType reports T as a Type.
 */
using System;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators
{
    public abstract class UiGameObjectConfiguratorBase<T> : IUiGameObjectConfigurator
        where T : GameObjectConfigurationOptions
    {
        protected UiGameObjectConfiguratorBase()
        {
        }

        public void Configure(GameObject o, GameObjectCreatorParams param)
        {
            Configurate(o, param, GetConfig(param));
        }

        protected abstract void Configurate(GameObject gameObject,
                                            GameObjectCreatorParams
                                                gameObjectCreatorParams,
                                            T config);

        public Type ConfigType => typeof(T);

        protected T GetConfig(GameObjectCreatorParams param)
        {
            // as gives null when Param is not a T, so a mismatched options object reaches
            // Configurate as null.
            return param.Param as T;
        }
    }
}
