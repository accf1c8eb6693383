/*
 * Never stops for lack of a target. With no Target it turns toward a random direction each step,
 * and because the check always returns false, the parent's forward thrust keeps running.
 */
using UnityEngine;

namespace Assets.Scripts.System.Modules.Navigation
{
    public class KamikazeFollowTargetNavigationModule : FollowTarget2NavigationModule
    {
        private Vector3 _currentChange;
        private float _timeToChange = 1;

        protected override bool RotationFromTargetCheck()
        {
            if (Target == null)
            {
                // The 360 only scales the vector; Rotate uses just its direction.
                Rotate(Random.insideUnitCircle * 360);
                return false;
            }
            Rotate(GetDirection());
            return false;
        }
    }
}
