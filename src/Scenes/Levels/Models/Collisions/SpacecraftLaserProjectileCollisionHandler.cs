/*
 * Damages spacecraft with projectiles that stay in contact: entering deals a small one-off hit and
 * each stay call deals a time-scaled share, both skipped for same-tag and self-fired hits.
 */
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Models.Collisions
{
    public class SpacecraftLaserProjectileCollisionHandler
        : SpacecraftProjectileCollisionHandler<DamageOverTimeProjectileView>
    {
        protected override void HandleOnTriggerStay(SpacecraftView spacecraftView, DamageOverTimeProjectileView projectile)
        {
            if (IngoreCollision(spacecraftView, projectile)) return;
            // Damage 50 with fixedDeltaTime 0.02 gives 1 per call.
            var damage = projectile.Weapon.Projectile.Damage * Time.fixedDeltaTime;
            TakeDamage(spacecraftView, projectile, damage);
        }

        protected override void HandleOnTriggerEnter(SpacecraftView spacecraftView, DamageOverTimeProjectileView projectile)
        {
            if (IngoreCollision(spacecraftView, projectile)) return;
            // Damage 50 gives 5 on entry, in place of the base handler's full 50.
            var damage = projectile.Weapon.Projectile.Damage / 10f;
            TakeDamage(spacecraftView, projectile, damage);
        }
    }
}
