/*
 * Stops the object's Rigidbody2D and gives it a random Z rotation. This happens either on state
 * entry or on state exit, as set by FreezeOnState.
 */
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class StateMachineFreezeOnExitBehaviour : StateMachineBehaviour
    {
        public OnState FreezeOnState;

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (FreezeOnState == OnState.Exit)
            {
                Freeze(animator);
            }
        }

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (FreezeOnState == OnState.Enter)
            {
                Freeze(animator);
            }
        }

        public void Freeze(Animator animator)
        {
            var rigidbody2D = animator.gameObject.GetComponent<Rigidbody2D>();
            // Static bodies keep their velocity settings untouched, but they still get the
            // rotation below. A Rigidbody2D must be present.
            if (rigidbody2D.bodyType != RigidbodyType2D.Static)
            {
                rigidbody2D.velocity = Vector2.zero;
                rigidbody2D.angularVelocity = 0;
            }

            // Runs in every case, so each freeze changes the rotation to a new random angle.
            animator.transform.rotation = Quaternion.Euler(0, 0, RandomHelpers.Range(0, 360));
        }

        /// <summary>
        /// Exit is the first member, so an unset field freezes on exit. The parent variant lists
        /// Enter first instead.
        /// </summary>
        public enum OnState
        {
            Exit,
            Enter
        }
    }
}
