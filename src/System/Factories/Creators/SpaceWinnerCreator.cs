/*
 * Gives the creator collection a way to build the SpaceWinner boss view: Create forwards the
 * prefab path, the caller's params and "mainassets" to the base loader.
 */
using Assets.Scripts.Scenes.Levels.Views.Bosses;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    /// <summary>
    /// Loads the SpaceWinner boss prefab.
    /// </summary>
    public class SpaceWinnerCreator : GameObjectCreatorBase<SpaceWinnerView>
    {
        public SpaceWinnerCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            return Create(Paths.PrefabResources.SpaceWinner, param, "mainassets");
        }
    }
}
