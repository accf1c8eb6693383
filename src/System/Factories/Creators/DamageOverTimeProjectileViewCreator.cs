/*
 * Spawns the damage-over-time projectile from one fixed misc prefab, whatever the parameters
 * carry. Pooling is off, so Pool destroys returned instances.
 */
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    public class DamageOverTimeProjectileViewCreator : GameObjectCreatorBase<DamageOverTimeProjectileView>
    {
        public DamageOverTimeProjectileViewCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            return Create("Misc/DamageOverTimeProjectile", param, "misc");
        }
    }
}
