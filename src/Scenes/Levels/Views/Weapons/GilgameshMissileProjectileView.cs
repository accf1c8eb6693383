/*
 * Missile held inert until an animation finishes: SetParameters stores the projectile and clears
 * IsActivated so the base FixedUpdate skips steering and thrust; OnAnimationStateEnd applies the
 * base parameters, enables the collider and activates it. MarkAsDestroyed destroys the GameObject.
 */
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Models.Weapons;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    public class GilgameshMissileProjectileView : MissileView
    {
        private Projectile _projectile;

        public override void SetParameters(Projectile projectile)
        {
            _projectile = projectile;
            IsActivated = false;
        }

        public void OnAnimationStateEnd()
        {
            base.SetParameters(_projectile);

            GetComponent<Collider2D>().enabled = true;
            IsActivated = true;
        }

        protected override void RotateSprite()
        {
           var rot = Rigidbody2D.velocity;
            // Example: velocity (0,1) gives 90 degrees, and the extra -90 makes the total rotation
            // 0.
            var angle = Mathf.Atan2(rot.y, rot.x)* Mathf.Rad2Deg;
            SpriteGameObject.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward) * Quaternion.Euler(0f,0f,-90);
        }

        public override void MarkAsDestroyed()
        {
            Destroy(gameObject);
        }
    }
}
