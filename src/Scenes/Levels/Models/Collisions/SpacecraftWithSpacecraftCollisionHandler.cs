/*
 * Applies contact damage between spacecraft. A physical collision from a Player-tagged craft
 * against another tag damages both craft once; a trigger stay damages the collider by a per-frame
 * share. Damage is a share of the target's initial health chosen by its kind and scaled by perk
 * multipliers, then passes through the projectile perk hooks, which may cancel or replace it,
 * before SpacecraftTookDamageSignal is dispatched with Contact set.
 */
using System;
using Assets.Scripts.Scenes.Levels.Models.Signals;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Collisions;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Models;
using UnityEngine;
using PerkEventDispatcher = Assets.Scripts.System.Features.Perks.PerkEventDispatcher;

namespace Assets.Scripts.Scenes.Levels.Models.Collisions
{
    public class SpacecraftWithSpacecraftCollisionHandler 
        : AllSubclassesFromSingleColliderCollisionHandler<SpacecraftView, SpacecraftView>
    {
        /// <summary>
        /// Floor used only for ordinary enemies, not for the player, bosses or kamikazes.
        /// </summary>
        private const float MinimumEnemyDamageOnContact = 10f;
        private const float PlayerDamageOnContact = 0.15f; // Is a percent of the player health
        private const float BossDamageOnContact = 0.02f; // Is a percent of the enemy health
        private const float EnemyDamageOnContact = 0.3f; // Is a percent of the enemy health

        [Inject]
        public PerkEventDispatcher PerkEventDispatcher { get; set; }

        [Inject]
        public SpacecraftTookDamageSignal SpacecraftTookDamageSignal { get; set; }

        [Inject]
        public PerkContainer PerkContainer { get; set; }

        public override Type Trigger
        {
            get { return typeof (SpacecraftView); }
        }

        protected override Type Collider
        {
            get { return typeof(SpacecraftView); }
        }

        protected override void HandleOnCollisionEnter(SpacecraftView myView, SpacecraftView otherView)
        {
            if (IgnoreCollision(myView, otherView)) return;
            TakeDamage(myView, otherView);
            TakeDamage(otherView, myView);
        }

        protected override void HandleOnTriggerEnter(SpacecraftView spacecraftView, SpacecraftView projectile) { }

        protected override void HandleOnTriggerStay(SpacecraftView trigger, SpacecraftView collider)
        {
            // It's an instacharging enemy, doesn't care
            if (trigger.Spacecraft.EnemyConfiguration != null)
            {
                if (trigger.Spacecraft.EnemyConfiguration.Model == EnemyModel.Attracter ||
                    trigger.Spacecraft.EnemyConfiguration.Model == EnemyModel.Repeller)
                {
                    // An Attracter or Repeller trigger without DamageOnContact causes no damage;
                    // any other trigger falls through.
                    if (trigger.Spacecraft.EnemyConfiguration.DamageOnContact == null) return;
                }
            }
            // The collider is both target and source, and Time.deltaTime scales the share: a
            // 100-health player with multiplier 1 at deltaTime 0.02 takes 100 × 0.15 × 0.02 = 0.3.
            TakeDamage(collider, collider, Time.deltaTime);
        }

        protected void TakeDamage(SpacecraftView spacecraftView, SpacecraftView damageSource, float deltaDamage = 1.0f)
        {
            // Targets whose enemy configuration carries DamageOnContact take no contact damage in
            // this handler, on any path.
            if (spacecraftView.Spacecraft.EnemyConfiguration != null &&
                spacecraftView.Spacecraft.EnemyConfiguration.DamageOnContact != null)
            {
                return;
            }

            // The projectile perk hooks are reused for contacts, with a null ProjectileView.
            var eventArgs = new ProjectileCollisionEventArgs
            {
                ProjectileView = null,
                SpacecraftView = spacecraftView,
                Time = Time.time
            };

            // If computing damage throws, the catch keeps this at 0 and a contact is still
            // dispatched unless the args report updated damage.
            var damage = 0f;

            try
            {
                // Damage will be based on the health to give a challenge to the player
                if (spacecraftView.tag == "Player")
                {
                    // A 200-health player hit once (deltaDamage 1) with multiplier 1 takes 200 ×
                    // 0.15 = 30.
                    damage = spacecraftView.Spacecraft.InitialHealth.Value * PlayerDamageOnContact * deltaDamage * PerkContainer.PlayerDamageOnContactMultipliers;

                    PerkEventDispatcher.OnPlayerHitByProjectile(eventArgs);
                }
                else
                {
                    // Checked in order: kamikaze, then boss or boss part, then any other enemy,
                    // which takes max(initial × 0.3 × deltaDamage × multiplier, 10): 100 health
                    // gives 30, 20 health gives 6 raised to 10, and a stay frame at deltaTime 0.02
                    // gives 0.6, also raised to 10.
                    if (spacecraftView.Spacecraft.EnemyConfiguration != null &&
                        spacecraftView.Spacecraft.EnemyConfiguration.Model == EnemyModel.Kamikaze)
                    {
                        damage = int.MaxValue;
                        PerkEventDispatcher.OnEnemyHitByProjectile(eventArgs);
                    }
                    else if (spacecraftView.Spacecraft.Type == SpacecraftType.Boss ||
                             spacecraftView.Spacecraft.Type == SpacecraftType.BossPart)
                    {
                        // A 5000-health boss with multiplier 1 loses 100 per collision.
                        damage = spacecraftView.Spacecraft.InitialHealth.Value * BossDamageOnContact *
                                           deltaDamage * PerkContainer.EnemyDamageOnContactMultipliers;

                        PerkEventDispatcher.OnEnemyHitByProjectile(eventArgs);
                    }
                    else
                    {
                        // A spawned enemy has low hp, we give a small amount of damage to be more fair
                        damage = Mathf.Max(spacecraftView.Spacecraft.InitialHealth.Value * EnemyDamageOnContact *
                                           deltaDamage * PerkContainer.EnemyDamageOnContactMultipliers, MinimumEnemyDamageOnContact);

                        PerkEventDispatcher.OnEnemyHitByProjectile(eventArgs);
                    }
                }

                if (eventArgs.IgnoreDamage) return;
            }
            catch (Exception) { }

            // A perk's Damage replaces the computed value only when DamageUpdated is set.
            damage = eventArgs.DamageUpdated ? eventArgs.Damage : damage;

            // Source and Contact mark this as a contact hit; no ProjectileInformation is set.
            SpacecraftTookDamageSignal.Dispatch(new DamageInfo
            {
                Damage = damage,
                Target = spacecraftView.Spacecraft,
                Source = damageSource.Spacecraft,
                Contact = true,
            });
        }

        /// <summary>
        /// Returns false only for a Player-tagged myView against a craft of another tag, so
        /// enemy-to-enemy contacts deal no damage here.
        /// </summary>
        protected bool IgnoreCollision(SpacecraftView myView, SpacecraftView otherView)
        {
            // Only handle collisions seen from the player's side
            if (myView.tag != "Player") return true;

            // Don't give damage to spacecrafts owned by the player
            if (myView.tag == otherView.tag) return true;

            return false;
        }
    }
}
