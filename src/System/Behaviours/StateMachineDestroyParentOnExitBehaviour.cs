/*
 * Destroys the parent object when the state is exited.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class StateMachineDestroyParentOnExitBehaviour : StateMachineBehaviour
    {
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // Does nothing for an object at the root of the hierarchy.
            if (animator.gameObject.transform.parent != null)
            {
                Destroy(animator.gameObject.transform.parent.gameObject);
            }
        }
    }
}
