/*
 * Creates missile views from a prefab chosen by the name of the weapon's projectile. These objects
 * are pooled.
 */
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    /// <summary>
    /// Loads a missile prefab named after the weapon's projectile.
    /// </summary>
    public class MissileViewCreator : GameObjectCreatorBase<MissileView>
    {
        public MissileViewCreator()
        {
            // Turns on pooling in the base creator for missiles.
            PoolObjects = true;
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            // param.Param must be ProjectileViewConfigOptions with a Weapon, or the as-cast gives
            // null and this throws. A projectile named Foo loads the Missiles path followed by
            // Foo.
            var projectile = (param.Param as ProjectileViewConfigOptions).Weapon.Projectile;
            return Create(Paths.PrefabResources.Projectiles.Missiles + projectile.Name, param, "mainassets");
        }
    }
}
