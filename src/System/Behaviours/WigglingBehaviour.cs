using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    /// <summary>
    /// Swings around 90 degrees, from 80 to 100 with the defaults, reversing every WigglePeriod
    /// seconds.
    /// </summary>
    public class WigglingBehaviour : MonoBehaviour
    {
        public float WigglePeriod = 0.35f; //Bloon goes one way for X seconds, then the other
        public float WiggleAmplitude = 20f;

        void FixedUpdate()
        {
            // PingPong(t, P) * (A / P) spans 0 to A. Subtracting A/2 centres the swing on 90.
            transform.rotation = Quaternion.Euler(0, 0, 90 - (WiggleAmplitude / 2) + Mathf.PingPong(Time.time, WigglePeriod) * (WiggleAmplitude / WigglePeriod));
        }
    }
}
