/*
 * Handles ordinary projectiles: same-tag and self-fired hits are skipped, others take the base
 * full-damage hit, then the projectile is marked destroyed unless its weapon is non-destructive.
 */
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.Scenes.Levels.Views.Weapons;

namespace Assets.Scripts.Scenes.Levels.Models.Collisions
{
    public class SpacecraftSimpleProjectileCollisionHandler
        : SpacecraftProjectileCollisionHandler<SimpleProjectileView>
    {
        protected override void HandleOnTriggerEnter(SpacecraftView spacecraftView, SimpleProjectileView projectile)
        {
            if (IngoreCollision(spacecraftView, projectile)) return;
            base.HandleOnTriggerEnter(spacecraftView, projectile);
            // If the weapon is configured as non destructive, don't destroy it
            if (projectile.Weapon.NonDestructive) return;
            // This runs even when a perk cancelled the damage.
            projectile.MarkAsDestroyed();
        }
    }
}
