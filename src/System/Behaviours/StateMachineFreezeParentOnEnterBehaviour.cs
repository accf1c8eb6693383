/*
 * Stops the parent's Rigidbody2D and gives the animator's own object a random Z rotation, on state
 * entry or state exit as set by FreezeOnState.
 */
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class StateMachineFreezeParentOnEnterBehaviour : StateMachineBehaviour
    {
        public OnState FreezeOnState;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (FreezeOnState == OnState.Enter)
            {
                Freeze(animator);
            }
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (FreezeOnState == OnState.Exit)
            {
                Freeze(animator);
            }
        }

        public void Freeze(Animator animator)
        {
            // Requires a parent with a Rigidbody2D. Unlike the non-parent variant, static bodies
            // are not skipped here.
            var rigidbody2D = animator.transform.parent.gameObject.GetComponent<Rigidbody2D>();
            rigidbody2D.velocity = Vector2.zero;
            rigidbody2D.angularVelocity = 0;
            // The rotation applies to the animator's own object, not to the parent whose body was
            // stopped.
            animator.transform.rotation = Quaternion.Euler(0, 0, RandomHelpers.Range(0, 360));
        }

        /// <summary>
        /// Enter is the first member, so an unset field freezes on entry.
        /// </summary>
        public enum OnState
        {
            Enter,
            Exit
        }
    }
}
