/*
 * Creates the point effector object from one fixed prefab path. The base Create does the loading.
 */
using Assets.Scripts.Scenes.Components.Elements;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    /// <summary>
    /// Loads the point effector prefab.
    /// </summary>
    public class PointEffectorViewCreator : GameObjectCreatorBase<PointEffectorView>
    {
        public PointEffectorViewCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            // There is no per-call choice: every call loads the same "misc" prefab.
            return Create(Paths.PrefabResources.Misc.PointEffector, param, "misc");
        }
    }
}
