/*
 * Spawns the damage icon effect from its fixed prefab in the misc bundle. Pooling is off, so
 * instances passed to Pool are destroyed.
 */
using Assets.Scripts.Scenes.Levels.Views.FX;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    public class DamageIconCreator : GameObjectCreatorBase<DamageIconView>
    {
        public DamageIconCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            return Create("Misc/FX/DamageIcon", param, "misc");
        }
    }

}
