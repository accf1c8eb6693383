/*
 * Sets up a grenade that spawns further projectiles. It picks the subweapon, builds a projectile
 * pattern from it with the pattern name and count, and passes the projectile settings to the
 * weapons module. It then aims any LookAtBehaviour at the player and fills the projectile view.
 * Configure replaces the projectile base step without calling it, so no scaling happens and
 * ProjectileView.Player is not set here.
 */
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Factories.Configurators.Model;
using Assets.Scripts.System.Factories.Weapons.Patterns;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using UnityEngine;
using WeaponController = Assets.Scripts.System.Controllers.WeaponController;

namespace Assets.Scripts.System.Factories.Configurators
{
    public class SpawnerGrenadeViewConfigurator
        : ProjectileConfiguratorBase<SpawnerGrenadeViewConfigOptions>
    {
        public SpawnerGrenadeViewConfigurator()
        {
        }

        [Inject]
        public ProjectilePatternFactory ProjectilePatternFactory { get; set; }

        [Inject]        
        public WeaponController WeaponController { get; set; }

        protected override void Configure(GameObject o, GameObjectCreatorParams param, SpawnerGrenadeViewConfigOptions config)
        {                        
            var weapons = o.GetComponent<PointProjectileSourceWeaponsModuleView>();

            Weapon w;            
            // A null or empty SubweaponName uses the Subweapon object carried in the projectile. A
            // non-empty name asks WeaponController for a new weapon by that name instead.
            if (string.IsNullOrEmpty(config.Weapon.Projectile.SubweaponName))
            {
                w = config.Weapon.Projectile.Subweapon;
            }
            else
            {
                w = WeaponController.GetNewWeapon(config.Weapon.Projectile.SubweaponName);
            }

            weapons.ProjectilePattern = ProjectilePatternFactory.Get(w, config.SpawnerPattern, config.ProjectilesCount);
            
            weapons.SetParameters(config.Weapon.Projectile);

            var losAtBehaviour = o.GetComponent<LookAtBehaviour>();
            if (losAtBehaviour != null)
            {
                // Unity's bool conversion is false for a null or destroyed view, and in that case
                // the LookAtBehaviour target is left unchanged.
                if (config.Player)
                {
                    losAtBehaviour.Target = config.Player.transform;
                }
            }

            var projView = o.GetComponent<ProjectileView>();
            if (projView != null)
            {
                projView.Weapon = config.Weapon;
                projView.Information = config.Information;
            }
        }
    }
}
