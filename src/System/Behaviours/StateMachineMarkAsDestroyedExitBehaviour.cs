/*
 * Marks the object's ProjectileView as destroyed when the state is exited; the view must be
 * present.
 */
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class StateMachineMarkAsDestroyedExitBehaviour : StateMachineBehaviour
    {
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.GetComponent<ProjectileView>().MarkAsDestroyed();
        }
    }
}
