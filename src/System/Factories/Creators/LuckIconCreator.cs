/*
 * Creates the luck icon effect from a fixed prefab path. Loading is left to the generic base
 * Create.
 */
using Assets.Scripts.Scenes.Levels.Views.FX;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    /// <summary>
    /// Spawns the luck icon effect.
    /// </summary>
    public class LuckIconCreator : GameObjectCreatorBase<LuckIconView>
    {
        public LuckIconCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            // It loads from the same "misc" group as the shield and the effector prefabs.
            return Create(Paths.PrefabResources.Misc.FX.LuckIcon, param, "misc");
        }
    }

}
