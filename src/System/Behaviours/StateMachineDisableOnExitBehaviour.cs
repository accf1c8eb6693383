/*
 * Deactivates the animator's object when the state is exited.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class StateMachineDisableOnExitBehaviour : StateMachineBehaviour
    {
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.gameObject.SetActive(false);
        }
    }
}
