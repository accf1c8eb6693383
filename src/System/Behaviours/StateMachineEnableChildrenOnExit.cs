/*
 * Activates the object's children when the state is exited.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class StateMachineEnableChildrenOnExit : StateMachineBehaviour
    {
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // Iterating a Transform visits only direct children; grandchildren keep their own
            // active state.
            foreach (Transform child in animator.gameObject.transform)
            {
                child.gameObject.SetActive(true);
            }
        }
    }
}
