/*
 * Spawns the Bally boss from its fixed prefab path in the mainassets bundle, through the base
 * creator's prefab cache.
 */
using Assets.Scripts.Scenes.Levels.Views.Bosses;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    public class BallyCreator : GameObjectCreatorBase<BallyView>
    {
        public BallyCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            return Create("Spacecrafts/Bosses/Bally", param, "mainassets");
        }
    }
}
