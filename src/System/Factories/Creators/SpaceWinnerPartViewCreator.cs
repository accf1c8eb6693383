using Assets.Scripts.Scenes.Levels.Views.Bosses;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    /// <summary>
    /// Loads the prefab of a SpaceWinner part, named after its part type (Head, Body, Tail).
    /// </summary>
    public class SpaceWinnerPartViewCreator : GameObjectCreatorBase<SpaceWinnerPartView>
    {
        public SpaceWinnerPartViewCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            var part = (param.Param as SpaceWinnerViewConfigOptions).NewPart;
            return Create(Paths.PrefabResources.SpaceWinner + part.PartType, param, "mainassets");
        }
    }
}
