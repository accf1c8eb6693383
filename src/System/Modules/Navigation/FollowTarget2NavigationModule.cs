/*
 * Steers by turning the transform toward Target at up to Torque degrees per second while pushing
 * forward along transform.up. It then rotates the sprite objects to face the velocity.
 * RotationFromTargetCheck is the hook subclasses override; when it returns true, the whole physics
 * step is skipped.
 */
using Assets.Scripts.System.Behaviours.Pathing;
using Assets.Scripts.System.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Modules.Navigation
{
    public class FollowTarget2NavigationModule : AiNavigationModule
    {
        public Transform Target;

        public float Torque;
        public GameObject[] SpriteObjects;
        public bool DisableRotation;

        protected float _timeElapsed;

        private void FixedUpdate()
        {
            if (RotationFromTargetCheck()) return;

            // The pushing force is mass times the acceleration needed for Speed against the
            // current drag, clamped to the range 0 to Speed.
            var mAcceleration = Mathf.Clamp(Rigidbody2D.mass * PhysicsHelpers.GetRequiredAcceleraton(Spacecraft.Speed, Rigidbody2D.drag), 0, Spacecraft.Speed);
            Rigidbody2D.AddForce(mAcceleration * transform.up);
            
            Vector2 vel = Rigidbody2D.velocity;
            // A zero velocity has no direction, so the sprites keep their last rotation.
            // _timeElapsed advances only on steps that reach the end of this method.
            if (vel.magnitude == 0 || DisableRotation) return;
            float angle = Mathf.Atan2(vel.y, vel.x) * Mathf.Rad2Deg;
            // Atan2 measures the angle from the x axis, while the sprite faces its up axis, hence
            // the -90 degrees. For example, a velocity of (0, 1) gives 90 - 90 = 0.
            var rot =  Quaternion.AngleAxis(angle, Vector3.forward) *  Quaternion.Euler(0f, 0f, -90f );
            foreach (var go in SpriteObjects)
            {
                go.transform.rotation = rot;
            }
            _timeElapsed += Time.fixedDeltaTime;
        }
        
        protected virtual bool RotationFromTargetCheck()
        {
            // Without a target, the caller's FixedUpdate stops before applying any force.
            if (Target == null) return true;
            Rotate(GetDirection());
            return false;
        }

        protected Vector2 GetDirection()
        {
            return Target.position - transform.position;
        }

        protected void Rotate(Vector2 targetDirection)
        {
            if (DisableRotation) return;
            var rot = Quaternion.FromToRotation(transform.up, targetDirection);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, transform.rotation * rot, Torque * Time.fixedDeltaTime);
            // Keeps only the z and w components, so the rotation stays about the z axis.
            transform.rotation = new Quaternion(0f, 0f, transform.rotation.z, transform.rotation.w);
        }
    }
}
