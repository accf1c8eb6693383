/*
 * Spawns the dashing effect from its fixed prefab in the misc bundle. Pooling is off, so instances
 * passed to Pool are destroyed.
 */
using Assets.Scripts.Scenes.Levels.Views.FX;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    public class DashingFxViewCreator : GameObjectCreatorBase<DashingFxView>
    {
        public DashingFxViewCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            return Create("Misc/FX/DashingFX", param, "misc");
        }
    }

}
