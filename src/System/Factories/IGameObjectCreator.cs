using System;
using UnityEngine;

namespace Assets.Scripts.System.Factories
{
    /// <summary>
    /// Creates (and pools) the game objects of one view type.
    /// </summary>
    public interface IGameObjectCreator
    {
        Type ViewType { get; }

        GameObject Create(GameObjectCreatorParams param);

        void Pool(GameObject obj);

        void ClearPool();
    }
}
