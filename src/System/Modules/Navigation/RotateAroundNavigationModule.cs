/*
 * Steers an AI spacecraft around a Target on every physics step, in one of two modes. With a Radar
 * assigned, it takes its target from RadarView. It then turns the ship's up axis toward the target
 * and thrusts along that axis. If FaceTarget is set, it also turns the right side toward the
 * target, pausing weapons and speed while badly misaligned. Without a Radar, it orbits the target
 * by rotating a stored offset each step and applying force toward the offset point.
 */
using Assets.Scripts.System.Behaviours.Pathing;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Modules.Navigation
{
    public class RotateAroundNavigationModule : AiNavigationModule
    {
        public Vector2 RelativePosition;
        public Transform Target;
        public WeaponsModuleView WeaponsModule;
        /// <summary>
        /// Only the sign matters. Positive keeps the right side toward the target and negative
        /// keeps the left side, but only in non-radar mode. Zero disables facing.
        /// </summary>
        public int FaceTarget = 0;
        public Radar Radar;
        public Scenes.Levels.Views.Weapons.RadarView RadarView;
        public int MaxRotationDegrees;

        /// <summary>
        /// Holds the speed to restore after HandleRadarRotation parks the ship at zero speed.
        /// </summary>
        protected float Speed;
        protected float AnglesPerSecond = 90f;

        bool _wereWeaponsActivated = true;

        protected override void Start()
        {
            base.Start();

            // Seeds the restore value with the configured speed, in case the ship is parked before
            // it has ever been in range.
            Speed = this.Spacecraft.Speed;
        }

        private void FixedUpdate()
        {
            if (this.Radar != null)
            {
                // Runs before the Target null check, so a target picked up from the radar this
                // step is used at once.
                SetRadarTarget();
            }
            if (Target == null)
            {
                return;
            }

            if (this.Radar != null)
            {
                SetFollowTarget();
            }
            else
            {
                SetForces();
            }

            if (FaceTarget != 0)
            {
                if (this.Radar == null)
                {
                    if (FaceTarget > 0)
                    {
                        TransformHelpers.LookAtTarget(this.transform, (Vector2)Target.transform.position,
                            TransformHelpers.FacingDirection.Right);
                    }
                    else if (FaceTarget < 0)
                    {
                        TransformHelpers.LookAtTarget(this.transform, (Vector2)Target.transform.position,
                            TransformHelpers.FacingDirection.Left);
                    }
                }
                else
                {
                    HandleRadarRotation();
                }
            }
        }

        private void SetFollowTarget()
        {
            var targetRotation = Quaternion.FromToRotation(transform.up,
                Target.position - transform.position);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, transform.rotation * targetRotation,
                AnglesPerSecond * Time.fixedDeltaTime);
            // Keeps only the z and w parts of the quaternion, so the rotation stays about the z
            // axis and the ship stays in the 2D plane.
            transform.rotation = new Quaternion(0, 0, transform.rotation.z, transform.rotation.w);

            // The mass times the required acceleration is clamped to the range 0 to Speed, so a
            // parked ship (Speed 0) produces no thrust.
            var Force = Mathf.Clamp(Rigidbody2D.mass * PhysicsHelpers.GetRequiredAcceleraton(this.Spacecraft.Speed, this.Rigidbody2D.drag), 0, this.Spacecraft.Speed);
            Rigidbody2D.AddForce(Force * transform.up);
        }

        protected virtual void SetForces()
        {
            // The offset is rotated and stored back, so the orbit advances each step. With 90
            // degrees per second and a 0.02 s fixed step, it turns 1.8 degrees per step and
            // completes a full circle in 4 s.
            RelativePosition = Quaternion.Euler(0,0,AnglesPerSecond * Time.fixedDeltaTime) * RelativePosition;
            var targetPos = (Vector2)Target.transform.position + RelativePosition;
            ApplyForce(targetPos);
        }

        private void HandleRadarRotation()
        {
            var targetRotation = TransformHelpers.GetTargetRotation(transform, Target.transform.position,
                TransformHelpers.FacingDirection.Right);

            // Compares raw z Euler angles in the 0 to 360 range without wrapping. For example, 350
            // and 10 differ by 340 and count as out of range.
            var inRange = Mathf.Abs(
                                this.transform.rotation.eulerAngles.z - targetRotation.eulerAngles.z) <
                            30;
            if (!inRange)
            {
                // Speed holds the parked value. The ship is stopped only once, while it is still
                // moving, and the value is restored on return to range.
                if (this.Spacecraft.Speed != 0f)
                {
                    Speed = this.Spacecraft.Speed;
                    this.Spacecraft.Speed = 0;
                }
            }
            else
            {
                if (this.Spacecraft.Speed == 0f)
                {
                    this.Spacecraft.Speed = Speed;
                }
            }

            // Weapons are switched only when the in-range state changes, tracked by
            // _wereWeaponsActivated, so IsEnabled is not rewritten every step.
            if (_wereWeaponsActivated && !inRange)
            {
                _wereWeaponsActivated = false;
                this.WeaponsModule.IsEnabled = false;
            }
            else if (!_wereWeaponsActivated)
            {

                if (inRange)
                {
                    _wereWeaponsActivated = true;
                    this.WeaponsModule.IsEnabled = true;
                }
            }
            // Turning is limited to MaxRotationDegrees per second. A value of 0 leaves the ship
            // unable to turn toward the target.
            this.transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation,
                MaxRotationDegrees * Time.fixedDeltaTime);
        }

        private void SetRadarTarget()
        {
            // Once a target is held it is kept. The radar is not consulted again until Target
            // becomes null.
            if (Target != null)
            {
                return;
            }

            if (RadarView.Target != null)
            {
                this.Target = RadarView.Target.transform;
                // The radar view is switched off while a target is held. It stays on in the else
                // branch, so it keeps searching.
                this.RadarView.Enabled = false;
            }
            else
            {
                this.RadarView.Enabled = true;
            }
        }
    }
}
