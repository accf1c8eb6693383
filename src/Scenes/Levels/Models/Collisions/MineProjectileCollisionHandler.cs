/*
 * Lets a collision-aware projectile react when another projectile enters it, and removes the
 * incoming projectile when that reaction reports a hit.
 */
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using Assets.Scripts.System.Collisions;

namespace Assets.Scripts.Scenes.Levels.Models.Collisions
{
    public class MineProjectileCollisionHandler : AllSubclassesFromSingleColliderCollisionHandler<CollisionAwareProjectile, ProjectileView>
    {
        protected override void HandleOnTriggerEnter(CollisionAwareProjectile collider, ProjectileView projectile)
        {
            if (collider.tag == projectile.tag)
                return;

            // OnProjectileCollision runs first for every differently tagged projectile; circle
            // explosions and lasers are never marked destroyed, even when it returns true.
            if (collider.OnProjectileCollision()
                && !(projectile is CircleExplosionProjectileView) 
                && !(projectile is LaserProjectileView))
                projectile.MarkAsDestroyed();
        }
    }
}
