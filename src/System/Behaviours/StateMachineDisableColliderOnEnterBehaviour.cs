/*
 * Turns off the object's Collider2D when the state is entered; a collider must be present.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class StateMachineDisableColliderOnEnterBehaviour : StateMachineBehaviour
    {
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.gameObject.GetComponent<Collider2D>().enabled = false;
        }
    }
}
