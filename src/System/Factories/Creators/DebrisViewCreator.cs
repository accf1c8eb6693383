/*
 * Uses param.Name both to pick the debris prefab and, in the base Create, as the object's name.
 * For example, a Name of X loads Debris/X and the object is named X.
 */
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    public class DebrisViewCreator : GameObjectCreatorBase<DebrisView>
    {
        public DebrisViewCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            return Create("Debris/" + param.Name, param, "mainassets");
        }
    }
}
