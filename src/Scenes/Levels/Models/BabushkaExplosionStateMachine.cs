/*
 * On entering the explosion state, removes the NonRigidbodyRotatingBehaviour from the animator's
 * parent object, if present, and then runs the shared children-explosion logic.
 */
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Services;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Models
{
    public class BabushkaExplosionStateMachine : ExplosionOnChildrenStateMachine
    {
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // The behaviour is looked up on the parent, not on the Animator's own object.
            var gameObj = animator.transform.parent.gameObject;
            var comp = gameObj.GetComponent<NonRigidbodyRotatingBehaviour>();

            if (comp != null)
            {
              Destroy(comp);
            }

            base.OnStateEnter(animator, stateInfo, layerIndex);
        }
    }
}
