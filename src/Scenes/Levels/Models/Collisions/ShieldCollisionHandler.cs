/*
 * Handles projectiles that reach a shield, whether by trigger or by physical collision, through
 * one shared routine. That routine starts the shield's hit animation and then treats lasers, mines
 * and other projectiles differently.
 */
using System.Linq;
using Assets.Scripts.Scenes.Components.Elements;
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using Assets.Scripts.System.Collisions;
using Assets.Scripts.System.Models;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.Scenes.Levels.Models.Collisions
{
    public class ShieldCollisionHandler : AllSubclassesFromSingleColliderCollisionHandler<ShieldView, ProjectileView>
    {
        protected override void HandleOnTriggerEnter(ShieldView mine, ProjectileView collider)
        {
            // Base handling runs before the shared routine on both the trigger and the collision
            // path.
            base.HandleOnTriggerEnter(mine, collider);
            HandleCollision(mine, collider);
        }

        protected override void HandleOnCollisionEnter(ShieldView trigger, ProjectileView collider)
        {
            base.HandleOnCollisionEnter(trigger, collider);
            HandleCollision(trigger, collider);
        }

        private static void HandleCollision(ShieldView mine, ProjectileView collider)
        {
            // Projectiles with the shield's own tag pass through untouched.
            if (mine.tag == collider.tag)
                return;

            mine.StartAnimating(collider.gameObject);

            if (collider.Weapon.Type == WeaponType.Laser)
            {
                // For lasers the animation also plays on the child whose name ends in _end;
                // FirstOrDefault yields null when there is none, and that null is passed on to
                // StartAnimating.
                var laserEndView = collider.gameObject.GetChildren().FirstOrDefault(l => l.name.EndsWith("_end"));
                mine.StartAnimating(laserEndView);
            }
            else
            {
                // Non-destructive weapons survive the hit; lasers never reach this branch.
                if (!collider.Weapon.NonDestructive)
                    collider.MarkAsDestroyed();

                // A Mine-type weapon is expected on a MineView, and that view decides through
                // PrepOrExplode what happens next.
                if(collider.Weapon.Type == WeaponType.Mine)
                    (collider as MineView).PrepOrExplode();
            }
        }
    }
}
