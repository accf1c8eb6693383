/*
 * Creates a level pointer UI element, always from the RegularLevel prefab. The cast and the
 * GraphPoint access still run, so Param must be a LevelPointerViewConfigOptions with a GraphPoint,
 * or this throws.
 */
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.System.Factories.Configurators.Model;
using Assets.Scripts.System.Models.Levels;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    class LevelPointerViewCreator : UiGameObjectCreatorBase<LevelPointerView>
    {
        public LevelPointerViewCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            var levelDetails =
                (param.Param as
                    LevelPointerViewConfigOptions).GraphPoint.Item;
            
            var name = "Ui/Components/RegularLevel";

            return Create(name, param);
        }
    }
}
