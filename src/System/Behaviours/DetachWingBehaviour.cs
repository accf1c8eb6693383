/*
 * Animator state behaviour whose state-enter and state-exit callbacks take no action.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class DetachWingBehaviour : StateMachineBehaviour
    {
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}
