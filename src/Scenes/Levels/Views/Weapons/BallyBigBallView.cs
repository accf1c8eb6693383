/*
 * Ball projectile that fires along its up direction with rotation enabled. Once it passes a left
 * boundary, it is stopped, returned to its starting rotation and pushed back along its down
 * direction.
 */
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    public class BallyBigBallView : BallViewBase
    {
        private float _minX;
        public float MaxXPercentage = 1.1f;

        private Quaternion _initialRotation;

        protected override void Start()
        {
            base.Start();
            // With the default 1.1, a world width of 10 puts the boundary at x = -11.
            _minX = -ScreenHelpers.WorldSize.x * MaxXPercentage;
            _initialRotation = transform.rotation;
        }

        protected override void DoFixedUpdate()
        {
            if (transform.position.x > _minX)
            {
                return;
            }

            Rigidbody2D.velocity = Vector3.zero;
            var rotationBehavior = GetComponent<NonRigidbodyRotatingBehaviour>();
            // Rotation is paused while the starting rotation is restored, so the impulse uses that
            // orientation's down.
            rotationBehavior.enabled = false;
            transform.rotation = _initialRotation;
            ApplyWeaponForce(-transform.up);
            rotationBehavior.enabled = true;

        }

        protected override void ReadyToFire()
        {
            ApplyWeaponForce(transform.up);
            var rotationBehavior = GetComponent<NonRigidbodyRotatingBehaviour>();
            rotationBehavior.enabled = true;
        }
    }
}
