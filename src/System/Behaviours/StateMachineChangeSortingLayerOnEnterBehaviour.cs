/*
 * Changes the SpriteRenderer sorting layer when an animator state is entered.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class StateMachineChangeSortingLayerOnEnterBehaviour : StateMachineBehaviour
    {
        public Models.SortingLayer SortingLayer;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            var sprite = animator.gameObject.GetComponent<SpriteRenderer>();

            // Uses the enum member's name as the layer name, so the names must match the project's
            // sorting layers exactly. A SpriteRenderer must be present.
            sprite.sortingLayerName = SortingLayer.ToString();
        }
    }
}
