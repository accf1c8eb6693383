using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    /// <summary>
    /// Base for creators of interface widgets, whose prefabs sit in the interface bundle.
    /// </summary>
    public abstract class UiGameObjectCreatorBase<T> : GameObjectCreatorBase<T>, IUiGameObjectCreator
    {
        protected UiGameObjectCreatorBase()
        {
        }

        protected GameObject Create(string name, GameObjectCreatorParams param)
        {
            return Create(name, param, Storage.AssetBundleManager.UiAssetBundle);
        }
    }
}
