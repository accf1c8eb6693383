/*
 * Spawns a laser projectile whose prefab is named after the weapon's projectile Name, from the
 * mainassets bundle. Param must be a LaserViewConfigOptions or the cast makes this throw.
 */
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    class LaserViewCreator : GameObjectCreatorBase<LaserProjectileView>
    {
        public LaserViewCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            var weaponContent = (param.Param as LaserViewConfigOptions).Weapon.Projectile;

            return Create("Projectiles/Lasers/" + weaponContent.Name, param, "mainassets");
        }
    }
}
