/*
 * Spawns the Gilgamesh boss from its single fixed prefab path in the mainassets bundle, through
 * the base creator's prefab cache.
 */
using Assets.Scripts.Scenes.Levels.Views.Bosses;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    public class GilgameshCreator : GameObjectCreatorBase<GilgameshView>
    {
        public GilgameshCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            return Create("Spacecrafts/Bosses/Gilgamesh/Gilgamesh", param, "mainassets");
        }
    }
}
