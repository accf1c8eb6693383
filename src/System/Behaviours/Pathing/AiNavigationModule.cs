/*
 * Base class for AI navigation modules. ApplyForce pushes the inherited Rigidbody2D toward a
 * target each time it is called. The push is sized from how far the current speed is below
 * Spacecraft.Speed, allowing for drag. It is reduced by a counter term when the predicted speed
 * would overshoot. Subclasses can change both multipliers.
 */
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Modules.Navigation;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours.Pathing
{
    public abstract class AiNavigationModule : NavigationModule
    {
        public float ForceMultiplier = 1f;

        /// <summary>
        ///     Moves towards the provided target.
        /// </summary>
        /// <param name="target">Target which will be moved to.</param>
        protected virtual void ApplyForce(Vector2 target)
        {
            // Not normalised, so the applied force grows with distance to the target.
            var direction = target - (Vector2) transform.position;

            var missingSpeed = Spacecraft.Speed - Rigidbody2D.velocity.magnitude;
            // Example: Speed 5 and current speed 3 give 2; current speed 7 gives -2, clamped to 0,
            // so no extra push is requested.
            missingSpeed = Mathf.Clamp(missingSpeed, 0, Spacecraft.Speed);
            var force = Rigidbody2D.mass
                        * PhysicsHelpers.GetRequiredAcceleraton(missingSpeed, Rigidbody2D.drag) * GetForceMultiplier();

            var counterForce = 0f;
            var counterVelocity = PhysicsHelpers.GetFinalVelocityFromAcceleration(force, Rigidbody2D.drag);

            // A counter term is used only when the predicted speed exceeds Speed by more than
            // 1e-6.
            if (counterVelocity + Rigidbody2D.velocity.magnitude > Spacecraft.Speed + 1e-06)
            {
                counterForce = PhysicsHelpers.GetRequiredAcceleraton(missingSpeed, Rigidbody2D.drag) *
                               GetCounterForceMultiplier();
            }

            if (counterForce == counterVelocity)
            {
                if (Rigidbody2D.velocity == Vector2.zero)
                {
                    // When the two values are equal and the body is at rest, lowering counterForce
                    // by 0.001 adds 0.001 to the final factor, so a small push toward the target
                    // is still applied.
                    counterForce -= 0.001f;
                }
            }


            Rigidbody2D.AddForce((force - counterForce) * direction);
        }

        /// <summary>
        /// Override to scale the main force, for example per movement phase; the default is the
        /// ForceMultiplier field.
        /// </summary>
        protected virtual float GetForceMultiplier()
        {
            return ForceMultiplier;
        }

        /// <summary>
        /// Override to scale the counter term; the default of 1 leaves it as computed.
        /// </summary>
        protected virtual float GetCounterForceMultiplier()
        {
            return 1;
        }
    }
}
