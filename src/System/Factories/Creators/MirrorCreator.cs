/*
 * Spawns the Mirror boss from its single fixed prefab path in the mainassets bundle, through the
 * base creator's prefab cache.
 */
using Assets.Scripts.Scenes.Levels.Views.Bosses;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    public class MirrorCreator : GameObjectCreatorBase<MirrorView>
    {
        public MirrorCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            return Create("Spacecrafts/Bosses/Mirror", param, "mainassets");
        }
    }
}
