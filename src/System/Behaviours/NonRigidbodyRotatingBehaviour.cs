using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    /// <summary>
    /// Simple behaviour that makes obj rotate on itself.
    /// This script is used only on objects whose rotation is resolved from Transform.
    /// </summary>
    public class NonRigidbodyRotatingBehaviour : MonoBehaviour
    {
        public float AngularSpeed = 25f;
        public float MinAngularSpeed = 25f;
        public float MaxAngularSpeed = 25f;
        public bool RandomStartingRotation;
        public bool UseRandomSpeedInterval = false;
        public bool RandomInvert = false;

        // Use this for initialization
        private void Start()
        {
            if (RandomStartingRotation)
            {
                // Picks a random initial angle around Z so that several instances do not spin in
                // step.
                transform.rotation = Quaternion.Euler(0, 0, RandomHelpers.Range(0, 360));
            }

            if (UseRandomSpeedInterval)
            {
                // Replaces the inspector AngularSpeed, so with this flag set only the Min and Max
                // bounds matter.
                AngularSpeed = RandomHelpers.Range(MinAngularSpeed, MaxAngularSpeed);
            }

            if (RandomInvert)
            {
                // An odd random result flips the direction; an even one keeps it.
                AngularSpeed = AngularSpeed * (RandomHelpers.Range(0, 10) % 2 != 0 ? -1 : 1);
            }
        }

        // Update is called once per frame
        private void Update()
        {
            // Modify current angle
            transform.rotation *= Quaternion.Euler(0, 0, Time.deltaTime * AngularSpeed);
        }
    }
}
