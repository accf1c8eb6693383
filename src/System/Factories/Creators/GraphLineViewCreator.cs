/*
 * Creates a graph line UI element from its single fixed prefab path through the UI creator base.
 */
using Assets.Scripts.Scenes.Components.Ui;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    class GraphLineViewCreator : UiGameObjectCreatorBase<GraphLineView>
    {
        public GraphLineViewCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            return Create("Ui/Components/GraphLine", param);
        }
    }
}
