using UnityEngine;

namespace Assets.Scripts.Unity.Helpers
{
    /// <summary>
    /// Turns objects in the screen's plane toward a target.
    /// </summary>
    public static class TransformHelpers
    {
        /// <summary>
        /// The side of a sprite that counts as its front.
        /// </summary>
        public enum FacingDirection
        {
            Up,
            Down,
            Left,
            Right
        }

        /// <summary>
        /// Turns the transform so that its facing side points at the target.
        /// </summary>
        public static void LookAtTarget(this Transform transform, Vector2 target, FacingDirection facing)
        {
            transform.rotation = GetTargetRotation(transform, target, facing);
        }

        /// <summary>
        /// The rotation that points the transform's facing side (its up side, the way a ship fires,
        /// unless told) at the target.
        /// </summary>
        public static Quaternion GetTargetRotation(this Transform transform, Vector2 target, FacingDirection facing = FacingDirection.Up)
        {
            var direction = target - (Vector2)transform.position;
            var angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - FacingAngle(facing);
            return Quaternion.AngleAxis(angle, Vector3.forward);
        }

        /// <summary>
        /// Multiplies the transform's width and height by the factor.
        /// </summary>
        public static void ScalePercentage2D(this Transform transform, float factor)
        {
            var scale = transform.localScale;
            transform.localScale = new Vector3(scale.x * factor, scale.y * factor, scale.z);
        }

        private static float FacingAngle(FacingDirection facing)
        {
            switch (facing)
            {
                case FacingDirection.Up:
                    return 90f;
                case FacingDirection.Down:
                    return -90f;
                case FacingDirection.Left:
                    return 180f;
                default:
                    return 0f;
            }
        }
    }
}
