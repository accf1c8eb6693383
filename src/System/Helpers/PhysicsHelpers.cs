using UnityEngine;

namespace Assets.Scripts.System.Helpers
{
    /// <summary>
    /// Speed and acceleration under linear drag, stepped at the fixed time step: each step the
    /// acceleration is added and the velocity then loses drag·dt of itself, so a constant
    /// acceleration a settles at a·dt·(1 - m)/m, with m = drag·dt. Without drag the answers are
    /// those of a single step.
    /// </summary>
    public static class PhysicsHelpers
    {
        private const float MaxDragPerStep = 0.99f;

        /// <summary>
        /// The acceleration that keeps a body at finalSpeed against the drag.
        /// </summary>
        public static float GetRequiredAcceleraton(float finalSpeed, float drag)
        {
            var dt = Time.fixedDeltaTime;
            var m = Mathf.Min(Mathf.Clamp01(drag * dt), MaxDragPerStep);
            if (m <= 0f) return finalSpeed / dt;
            return finalSpeed * m / ((1f - m) * dt);
        }

        /// <summary>
        /// The speed a constant acceleration settles at against the drag.
        /// </summary>
        public static float GetFinalVelocityFromAcceleration(float acceleration, float drag)
        {
            var dt = Time.fixedDeltaTime;
            var m = Mathf.Min(Mathf.Clamp01(drag * dt), MaxDragPerStep);
            if (m <= 0f) return acceleration * dt;
            return acceleration * dt * (1f - m) / m;
        }
    }
}
