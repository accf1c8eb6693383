using System;
using UnityEngine;

namespace Assets.Scripts.System.Factories
{
    /// <summary>
    /// Configures a created game object from the options of one type.
    /// </summary>
    public interface IGameObjectConfigurator
    {
        Type ConfigType { get; }

        void Configure(GameObject o, GameObjectCreatorParams param);
    }
}
