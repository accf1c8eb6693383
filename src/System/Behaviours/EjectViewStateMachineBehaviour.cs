/*
 * On entering its animator state, turns the animator off and then calls Eject on the
 * IEjectableView on the same object.
 */
using Assets.Scripts.Scenes.Levels.Views;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class EjectViewStateMachineBehaviour : StateMachineBehaviour
    {
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.enabled = false;
            animator.GetComponent<IEjectableView>().Eject();
        }
    }
}
