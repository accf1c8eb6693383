using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Modules.Navigation;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Models
{
    // The gameObject of the animator is destroyed in the StateExit
    // In the same state, it resets the color and destroys the navigation module of the parent and rotates the explosion
    public class ParentExplosionStateMachine : StateMachineBehaviour
    {
        /// <summary>
        /// The parent's rigidbody is zeroed so the explosion stays in place, then the parent is
        /// given a random rotation.
        /// </summary>
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.GetComponent<SpriteRenderer>().ResetColor();
            var parent = animator.gameObject.transform.parent.gameObject;
            Destroy(parent.GetComponent<NavigationModule>());
            var rigidBody = parent.GetComponent<Rigidbody2D>();
            rigidBody.rotation = 0;
            rigidBody.angularVelocity = 0f;
            rigidBody.velocity = Vector2.zero;
            parent.GetComponent<ViewBase>().enabled = false;
            parent.transform.rotation = Quaternion.Euler(0, 0, RandomHelpers.Range(0, 360));
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // Destroys the parent, which takes this child with it.
            Destroy(animator.gameObject.transform.parent.gameObject);
        }
    }
}
