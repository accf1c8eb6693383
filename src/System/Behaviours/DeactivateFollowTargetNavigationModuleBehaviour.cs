/*
 * Alternates a follow module between chasing and pausing. Torque stays at its initial value for
 * TimeSpentChasing seconds and is then zeroed for TimeNotChasing seconds. If the target gets
 * farther than TooFarDistance during the pause, chasing restarts early.
 */
using Assets.Scripts.System.Modules.Navigation;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    [RequireComponent(typeof(FollowTarget2NavigationModule))]
    public class DeactivateFollowTargetNavigationModuleBehaviour : MonoBehaviour
    {
        private FollowTarget2NavigationModule _navModule;
        private float _time;
        private float _initialTorque;
        public float TimeSpentChasing = 3f;
        public float TimeNotChasing = 0.25f;
        private float TooFarDistance = 4f;
        private void Start ()
        {
            _navModule = GetComponent<FollowTarget2NavigationModule>();
            _initialTorque = _navModule.Torque;
            // Adds 0.25 to 1 second, so with the defaults each instance pauses between 0.5 and
            // 1.25 seconds.
            TimeNotChasing += RandomHelpers.Range(0.25f, 1f);
        }

        private void FixedUpdate()
        {
            // Example: with 3 s chasing and a 0.85 s pause, the timer runs 0 to 3 untouched, 3 to
            // 3.85 with torque 0, then resets.
            if (_time > TimeSpentChasing + TimeNotChasing)
            {
                _time = 0;
                _navModule.Torque = _initialTorque;
            }
            else if (_time > TimeSpentChasing)
                if (IsFar())
                {
                    _time = 0f;
                    _navModule.Torque = _initialTorque;
                }
                else
                    _navModule.Torque = 0;
            _time += Time.fixedDeltaTime;
        }

        private bool IsFar()
        {
            // With no target this is false, so the pause is never cut short.
            return _navModule.Target != null &&
                   Vector3.Distance(transform.position, _navModule.Target.transform.position) > TooFarDistance;
        }
    }
}
