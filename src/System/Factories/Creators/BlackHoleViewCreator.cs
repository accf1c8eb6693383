/*
 * Spawns the black hole from its fixed prefab in the misc bundle. Pooling is off, so instances
 * passed to Pool are destroyed.
 */
using Assets.Scripts.Scenes.Components.Elements;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    public class BlackHoleViewCreator : GameObjectCreatorBase<BlackHoleView>
    {
        public BlackHoleViewCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            return Create("Misc/Black Hole", param, "misc");
        }
    }
}
