/*
 * Spawns a cannon projectile whose prefab is named after the weapon's projectile Name. Pooling is
 * on, so instances handed to Pool are deactivated and reused by a later Create with the same
 * object name.
 */
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    class CannonViewCreator : GameObjectCreatorBase<CannonView>
    {
        public CannonViewCreator()
        {
            PoolObjects = true;
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            var weaponContent = (param.Param as CannonViewConfigOptions).Weapon.Projectile;

            return Create("Projectiles/Cannons/" + weaponContent.Name, param, "mainassets");
        }
    }
}
