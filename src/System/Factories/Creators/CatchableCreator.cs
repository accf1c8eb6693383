/*
 * Spawns a catchable item from the misc bundle, picking the prefab by the text form of the
 * options' Type. Pooling stays off.
 */
using Assets.Scripts.Scenes.Endless;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    class CatchableCreator : GameObjectCreatorBase<CatchableView>
    {
        public CatchableCreator()
        {           
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            var catchableType = (param.Param as CatchableViewConfigOptions).Type;

            return Create("Misc/" + catchableType, param, "misc");
        }
    }
}
