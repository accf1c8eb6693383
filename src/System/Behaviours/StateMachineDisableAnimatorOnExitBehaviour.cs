/*
 * Turns off the animator and deactivates its object when the state is exited.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class StateMachineDisableAnimatorOnExitBehaviour : StateMachineBehaviour
    {
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.enabled = false;
            animator.gameObject.SetActive(false);
        }
    }
}
