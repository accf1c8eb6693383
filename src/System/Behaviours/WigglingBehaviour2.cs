/*
 * Swings the Z rotation back and forth across WiggleAmplitude degrees, centred on the rotation the
 * object had at Start, taking WigglePeriod seconds for each direction.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class WigglingBehaviour2 : MonoBehaviour
    {
        public float WigglePeriod = 0.35f; //Bloon goes one way for X seconds, then the other
        public float WiggleAmplitude = 20f;

        private float _initialRotation;

        void Start()
        {
            _initialRotation = this.transform.rotation.eulerAngles.z;
        }

        void FixedUpdate()
        {
            // With amplitude 20 and period 0.35, PingPong gives 0 to 0.35, which scales to 0 to
            // 20, so the angle runs from 10 below to 10 above the initial rotation.
            transform.rotation = Quaternion.Euler(0, 0, _initialRotation - (WiggleAmplitude / 2) + Mathf.PingPong(Time.time, WigglePeriod) * (WiggleAmplitude / WigglePeriod));
        }
    }
}
