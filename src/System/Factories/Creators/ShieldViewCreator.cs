/*
 * Creates the shield object from one fixed prefab path. The base Create does the loading.
 */
using Assets.Scripts.Scenes.Components.Elements;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    /// <summary>
    /// Loads the shield prefab.
    /// </summary>
    public class ShieldViewCreator : GameObjectCreatorBase<ShieldView>
    {
        public ShieldViewCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            // The path never varies, so every call loads the same "misc" shield prefab.
            return Create(Paths.PrefabResources.Misc.Shield, param, "misc");
        }
    }
}
