using System;

namespace Assets.Scripts.System.Features.Perks
{
    /// <summary>
    /// Relays projectile hits from the collision handlers to the perks that listen for them.
    /// </summary>
    public class PerkEventDispatcher
    {
        public event EventHandler<ProjectileCollisionEventArgs> PlayerHitByProjectile;

        public event EventHandler<ProjectileCollisionEventArgs> EnemyHitByProjectile;

        public void OnPlayerHitByProjectile(ProjectileCollisionEventArgs e)
        {
            var handler = PlayerHitByProjectile;
            if (handler != null) handler(this, e);
        }

        public void OnEnemyHitByProjectile(ProjectileCollisionEventArgs e)
        {
            var handler = EnemyHitByProjectile;
            if (handler != null) handler(this, e);
        }
    }
}
