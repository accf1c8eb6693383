using System;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators
{
    /// <summary>
    /// Base for configurators of level objects: finds the options of type T in the creation params
    /// and hands them to the subclass.
    /// </summary>
    public abstract class GameObjectConfiguratorBase<T> : IGameObjectConfigurator
        where T : GameObjectConfigurationOptions
    {
        protected GameObjectConfiguratorBase()
        {
        }

        public Type ConfigType => typeof(T);

        public void Configure(GameObject o, GameObjectCreatorParams param)
        {
            Configurate(o, param, GetConfig(param));
        }

        protected abstract void Configurate(GameObject o,
                                            GameObjectCreatorParams param,
                                            T config);

        protected T GetConfig(GameObjectCreatorParams param)
        {
            return param.Param as T;
        }
    }
}
