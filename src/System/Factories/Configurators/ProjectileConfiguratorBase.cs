/*
 * Sets up a spawned projectile by handing the weapon, information and player view to its
 * ProjectileView. It then scales the object from the weapon's projectile settings, either by the
 * fixed Scale or by Scale times a random draw from ScaleInterval. Subclasses can override
 * ScaleProjectiles to change how the scale is applied.
 */
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using Assets.Scripts.System.Factories.Configurators.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators
{
    public class ProjectileConfiguratorBase<T> : SetDefaultPropsConfigurator<T>
        where T : ProjectileViewConfigOptions
    {
        public ProjectileConfiguratorBase()
        {
        }

        protected override void Configure(GameObject o,
                                          GameObjectCreatorParams param,
                                          T config)
        {
            var v = o.GetComponent<ProjectileView>();
            v.Weapon = config.Weapon;
            v.Information = config.Information;
            v.Player = config.PlayerView;

            // Without an interval, a Scale of exactly 1.0 skips scaling entirely; any other value,
            // such as 0.8, scales the object once.
            if (config.Weapon.Projectile.ScaleInterval == null && !config.Weapon.Projectile.Scale.Equals(1.0f))
            {
                ScaleProjectiles(o, config, config.Weapon.Projectile.Scale);
            }

            // A random interval multiplies on top of the fixed scale. Example: Scale 2 with a draw
            // of 0.5 gives 1.0, applied as a single scaling of the transform.
            if (config.Weapon.Projectile.ScaleInterval != null)
            {
                var interval = config.Weapon.Projectile.ScaleInterval;
                var scale = RandomHelpers.Range(interval.Start, interval.End);
                ScaleProjectiles(o, config, config.Weapon.Projectile.Scale * scale);
            }
        }

        protected virtual void ScaleProjectiles(GameObject o, T config, float scale)
        {
            o.transform.ScalePercentage2D(scale);

            // Scales of 1.0 and above return here, so only shrunk projectiles have their collider
            // enlarged.
            if (scale >= 1.0f)
            {
                return;
            }
            
            //HACKS: Readjust all box colliders so shots don't pass through enemies,
            var box = o.GetComponent<BoxCollider2D>();

            // A projectile without a BoxCollider2D keeps its colliders unchanged.
            if (box == null)
            {
                return;
            }

            // The local box size doubles for any scale below 1; for example, a scale of 0.5 turns
            // a box of size (1, 1) into (2, 2).
            box.size = Vector2.Scale(box.size, new Vector2(2, 2));
        }
    }
}
