/*
 * Ball projectile that starts at rest, fires along its up direction when ready, and destroys
 * itself once its sprite renderer has been disabled.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    public class CannonBallView : BallViewBase
    {
        private SpriteRenderer _render;

        protected override void Start()
        {
            base.Start();
            Rigidbody2D.velocity = Vector3.zero;
            _render = GetComponent<SpriteRenderer>();
        }

        protected override void DoFixedUpdate()
        {
            // A disabled renderer ends the ball after it has fired.
            if (!_render.enabled)
            {
                Destroy(gameObject);
            }
        }

        protected override void ReadyToFire()
        {
            ApplyWeaponForce(transform.up);
        }
    }
}
