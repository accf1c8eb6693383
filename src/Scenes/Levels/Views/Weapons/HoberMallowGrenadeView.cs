/*
 * Poolable grenade: it flies and explodes like GrenadeView, and MarkAsDestroyed resets everything
 * a reused instance depends on before returning it to the pool under the GrenadeView type.
 */
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    public class HoberMallowGrenadeView : GrenadeView
    {
        private void Update()
        {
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

        public new void SetParameters(Projectile projectile)
        {
            Rigidbody2D.velocity = transform.up * projectile.Speed;
            Lifetime = projectile.Lifetime;
            ExplosionRadius = projectile.ExplosionRadius;
        }

        public override void MarkAsDestroyed()
        {
            gameObject.SetActive(false);
            gameObject.transform.localScale = Vector3.one;
            Rigidbody2D.velocity = Vector2.zero;
            // Clearing Time and Exploded lets the lifetime count and the one-time Explode guard
            // start over on reuse; the collider stays off until the next explosion re-enables it.
            Time = 0;
            Exploded = false;
            Collider2D.enabled = false;
            if (ProjRenderer != null)
            {
                // Restores full opacity, undoing any fade applied earlier.
                ProjRenderer.color = SpriteRendererHelpers.ChangeAlpha(ProjRenderer.color, 1);
            }

            GameObjectController.Instance.Pool(typeof(GrenadeView), gameObject);
        }
    }
}
