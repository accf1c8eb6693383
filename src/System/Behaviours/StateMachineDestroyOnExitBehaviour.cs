/*
 * Destroys the animator's object when the state is exited.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class StateMachineDestroyOnExitBehaviour : StateMachineBehaviour
    {
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            Destroy(animator.gameObject);
        }
    }
}
