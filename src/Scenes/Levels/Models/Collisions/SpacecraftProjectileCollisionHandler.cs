/*
 * Base for handlers of a projectile of type T hitting a spacecraft, registered with SpacecraftView
 * as trigger and T as collider. Entry deals the weapon's full projectile damage through
 * TakeDamage, which first offers the hit to the player or enemy perk hook by tag and lets a perk
 * cancel or replace the damage, then spawns the explosion and dispatches
 * SpacecraftTookDamageSignal. Subclasses call IngoreCollision themselves before damaging.
 */
using System;
using Assets.Scripts.Scenes.Levels.Models.Signals;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using Assets.Scripts.System.Collisions;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Models;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Models.Collisions
{
    public abstract class SpacecraftProjectileCollisionHandler<T> : AllSubclassesFromSingleColliderCollisionHandler<SpacecraftView, T>
        where T : ProjectileView
    {
        [Inject]
        public PlayerTookDamageSignal PlayerTookDamageSignal { get; set; }

        [Inject]
        public SpacecraftTookDamageSignal SpacecraftTookDamageSignal { get; set; }

        [Inject]
        public WeaponController WeaponController { get; set; }

        [Inject]
        public SpacecraftMapper SpacecraftMapper { get; set; }

        [Inject]
        public PerkEventDispatcher PerkEventDispatcher { set; get; }

        public override Type Trigger
        {
            get { return typeof (SpacecraftView); }
        }

        protected override Type Collider
        {
            get { return typeof (T); }
        }

        protected override void HandleOnTriggerEnter(SpacecraftView spacecraftView,
            T projectile)
        {
            // No same-tag or self-fire check happens here; the overriding handlers filter before
            // calling in.
            var damage = projectile.Weapon.Projectile.Damage;
            TakeDamage(spacecraftView, projectile, damage);
        }

        protected void TakeDamage(SpacecraftView spacecraftView, T projectile, float damage)
        {
            var eventArgs = new ProjectileCollisionEventArgs
            {
                ProjectileView = projectile,
                SpacecraftView = spacecraftView,
                Time = Time.time
            };

            // Any exception from a perk hook is swallowed, and the hit then continues with
            // whatever the event args hold.
            try
            {
                // Only the exact Player tag picks the player hook; every other tag counts as an
                // enemy.
                if (spacecraftView.tag == "Player")
                {
                    PerkEventDispatcher.OnPlayerHitByProjectile(eventArgs);
                }
                else
                {
                    PerkEventDispatcher.OnEnemyHitByProjectile(eventArgs);
                }

                // Returning here skips both the explosion and the damage signal.
                if (eventArgs.IgnoreDamage) return;
            }
            catch (Exception) { }

            // With a perk that set Damage 10 and DamageUpdated, a 20-damage hit deals 10;
            // otherwise the caller's value stands.
            damage = eventArgs.DamageUpdated ? eventArgs.Damage : damage;


            // Spawn the Projectile Explosion
            spacecraftView.SpawnProjectileExplosion(projectile);

            // Update the game
            SpacecraftTookDamageSignal.Dispatch(new DamageInfo
            {
                Damage = damage,
                Target = spacecraftView.Spacecraft,
                ProjectileInformation = projectile.Information
            });
        }

        /// <summary>
        /// A projectile whose Information is null is judged by tag alone.
        /// </summary>
        protected bool IngoreCollision(SpacecraftView spacecraftView, ProjectileView projectileView)
        {
            // Don't give damage to the spacecraft if it is owned by its own type (player, enemy)
            if (spacecraftView.tag == projectileView.tag) return true;

            // Don't give damage if the spacecraft fired the projectile
            if (projectileView.Information != null && projectileView.Information.CreatedBy == spacecraftView)
                return true;

            return false;
        }
    }
}
