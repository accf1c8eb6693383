using UnityEngine;

namespace Assets.Scripts.Unity.Helpers
{
    public static class QuaternionHelpers
    {
        /// <summary>
        /// A rotation by the angle (degrees, counter-clockwise) in the screen's plane.
        /// </summary>
        public static Quaternion AngleAxis2D(float angle)
        {
            return Quaternion.AngleAxis(angle, Vector3.forward);
        }
    }
}
