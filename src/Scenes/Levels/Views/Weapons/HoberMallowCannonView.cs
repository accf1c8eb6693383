/*
 * Cannon shot launched by a single impulse along its up axis, optionally removed after covering
 * its range, and recycled into the pool under the CannonView type.
 */
using Assets.Scripts.System.Controllers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    public class HoberMallowCannonView : CannonView
    {
        public virtual void SetParameters(System.Models.Weapons.Projectile projectile)
        {
            Rigidbody2D.AddForce(projectile.Speed * transform.up, ForceMode2D.Impulse);
            SetupRange(projectile);
        }

        protected void SetupRange(System.Models.Weapons.Projectile projectile)
        {
            if (projectile.Range != 0)
            {
                // Travel time at Speed: Range 10 at Speed 5 schedules DestroyAfter(2).
                StartCoroutine(DestroyAfter(projectile.Range / projectile.Speed));
            }
        }

        public override void MarkAsDestroyed()
        {
            gameObject.SetActive(false);
            Rigidbody2D.velocity = Vector2.zero;

            GameObjectController.Instance.Pool(typeof(CannonView), gameObject);
        }
    }
}
