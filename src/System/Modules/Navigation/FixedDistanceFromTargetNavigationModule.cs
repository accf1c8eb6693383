/*
 * Holds the object near Target, offset by RelativePosition with a small diagonal wobble. The force
 * multipliers are re-randomized on every call.
 */
using System;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using Random = System.Random;

namespace Assets.Scripts.System.Modules.Navigation
{
    public class FixedDistanceFromTargetNavigationModule : RotateAroundNavigationModule
    {
        protected override void SetForces()
        {
            // PingPong cycles between 0 and 0.4, so subtracting 0.2 gives an offset between -0.2
            // and 0.2, applied equally on both axes.
            var deltaBounce = Mathf.PingPong(Time.time, .4f) - .2f;
            var delta = new Vector2(deltaBounce, deltaBounce);
            var targetPosition = (Vector2)Target.transform.position + RelativePosition + delta;
            ApplyForce(targetPosition);
        }

        protected override float GetForceMultiplier()
        {
            // Returns a value between 3 and 5.
            var random = RandomHelpers.Range(-1f, 1f);
            return 4f + random;
        }

        protected override float GetCounterForceMultiplier()
        {
            // Returns a value between 0.5 and 1.5.
            return 1 + RandomHelpers.Range(-.5f, .5f);
        }
    }
}
