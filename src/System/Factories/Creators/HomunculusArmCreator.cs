/*
 * Spawns the Homunculus hand prefab from the mainassets bundle through the base creator. Pooling
 * is off, so Pool destroys returned hands.
 */
using Assets.Scripts.Scenes.Levels.Views.Bosses;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    public class HomunculusArmCreator : GameObjectCreatorBase<HomunculusArmView>
    {
        private const string HandPrefabName = "Hand";

        public HomunculusArmCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            return Create("Spacecrafts/Bosses/Homunculus/HomunculusHand", param, "mainassets");
        }
    }
}
