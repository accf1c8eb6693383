/*
 * Spawns a mine whose prefab is named after the weapon's projectile Name, from the mainassets
 * bundle. Param must be a MineViewConfigOptions or the cast makes this throw.
 */
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    class MineViewCreator : GameObjectCreatorBase<MineView>
    {
        public MineViewCreator()
        {            
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            var weaponContent = (param.Param as MineViewConfigOptions).Weapon.Projectile;
            
            return Create("Projectiles/Mines/" + weaponContent.Name, param, "mainassets");
        }
    }
}
