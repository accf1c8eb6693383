/*
 * Spawns the healing ray effect, choosing the enemy variant prefab when the parameters carry the
 * Enemy tag and the regular prefab for any other tag, including null.
 */
using Assets.Scripts.Scenes.Levels.Views.FX;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    public class HealingRayViewCreator : GameObjectCreatorBase<HealingRayView>
    {
        public HealingRayViewCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            if (param.Tag == "Enemy")
            {
                return Create("Misc/FX/HealingRayEnemy", param, "misc");
            }

            return Create("Misc/FX/Healing Ray", param, "misc");
        }
    }
}
