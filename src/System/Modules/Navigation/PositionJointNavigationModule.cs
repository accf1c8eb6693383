/*
 * Each physics step places this object behind AttachedObject, along that object's negative up
 * axis. When this object's z rotation relative to the attached object falls outside MinAngle to
 * MaxAngle, it eases its rotation toward the attached object's by RotationLerp.
 */
using UnityEngine;

namespace Assets.Scripts.System.Modules.Navigation
{
    public class PositionJointNavigationModule : MonoBehaviour
    {
        public Vector2 RelativePosition;
        public GameObject AttachedObject;
        public float MinAngle;
        public float MaxAngle;
        public float RotationLerp = .1f;

        protected void FixedUpdate()
        {
            // Without an attached object, the object is left where it is.
            if (AttachedObject == null) return;
            var position = AttachedObject.transform.position;
            // Only the length of RelativePosition is used, not its direction. For example, (3, 4)
            // places the object 5 units behind.
            var angle = Vector2.Distance(RelativePosition, Vector2.zero);
            var positionToAdd = -AttachedObject.transform.up * angle;
            var transformPosition = positionToAdd + position;
            // Euler z angles lie in 0 to 360, so the difference can range from -360 to 360. For
            // example, 350 against 10 gives 340, not -20.
            var relativeAxisAngle = gameObject.transform.rotation.eulerAngles.z - AttachedObject.transform.rotation.eulerAngles.z;

            if (MinAngle > relativeAxisAngle || MaxAngle < relativeAxisAngle)
            {
                // RotationLerp is the fraction of the gap closed each step.
                gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, AttachedObject.transform.rotation, RotationLerp);
            }
            gameObject.transform.position = transformPosition;
        }
    }
}
