/*
 * Grenade that flies straight at the given speed along its up axis and, once its accumulated frame
 * time reaches Lifetime, makes its collider an enabled trigger and explodes once.
 */
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Models.Weapons;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    [RequireComponent(typeof(CircleCollider2D))]
    public class GrenadeView : CircleExplosionProjectileView
    {
        private void Update()
        {
            // Time here is the inherited float field, so the Unity clock is named in full.
            Time += UnityEngine.Time.deltaTime;
            if (Time >= Lifetime && !Exploded)
            {
                if (!Collider2D.enabled)
                {
                    Collider2D.enabled = true;
                }
                Collider2D.isTrigger = true;
                Explode();
            }
        }

        public void SetParameters(Projectile projectile)
        {
            Rigidbody2D.velocity = transform.up * projectile.Speed;
            Lifetime = projectile.Lifetime;
            ExplosionRadius = projectile.ExplosionRadius;
        }
    }
}
