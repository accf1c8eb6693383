using Assets.Scripts.Scenes.Levels.Views.Weapons;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators
{
    /// <summary>
    /// Sets up every projectile whose options have no configurator of their own: cannons,
    /// lasers, grenades, mines and missiles. Each takes its flight from the weapon's projectile.
    /// </summary>
    public class ProjectileViewConfigurator : ProjectileConfiguratorBase<ProjectileViewConfigOptions>
    {
        public ProjectileViewConfigurator()
        {
        }

        protected override void Configure(GameObject o, GameObjectCreatorParams param, ProjectileViewConfigOptions config)
        {
            base.Configure(o, param, config);

            var projectile = config.Weapon.Projectile;
            var view = o.GetComponent<ProjectileView>();
            if (view is CannonView) ((CannonView)view).SetParameters(projectile);
            else if (view is MissileView) ((MissileView)view).SetParameters(projectile);
            else if (view is LaserProjectileView) ((LaserProjectileView)view).SetParameters(projectile);
            else if (view is GrenadeView) ((GrenadeView)view).SetParameters(projectile);
            else if (view is MineView) ((MineView)view).SetParameters(projectile);
        }
    }
}
