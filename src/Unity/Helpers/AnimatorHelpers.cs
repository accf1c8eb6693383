using UnityEngine;

namespace Assets.Scripts.Unity.Helpers
{
    public static class AnimatorHelpers
    {
        /// <summary>
        /// Sets the trigger on an animator that has a controller, the only place a trigger can
        /// exist; does nothing otherwise.
        /// </summary>
        public static void SetTriggerIfExists(this Animator animator, string trigger)
        {
            if (animator != null && animator.runtimeAnimatorController != null)
            {
                animator.SetTrigger(trigger);
            }
        }
    }
}
