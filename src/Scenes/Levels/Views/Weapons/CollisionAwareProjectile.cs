/*
 * Projectile base that accepts trigger-enter dispatch from any GameObject; subclasses supply the
 * bool-returning collision response.
 */
using Assets.Scripts.IOToolkit.Views;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    public abstract class CollisionAwareProjectile : CollisionAwareView
    {
        public override bool CanDispatchOnTriggerEnterCollision(UnityEngine.GameObject go) => true;

        public abstract bool OnProjectileCollision();
    }
}
