using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Modules.Navigation;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Models
{
    // The parent gameObject of the animator is destroyed in the StateExit
    // In the same state, it resets the color and destroys the navigation module and rotates the explosion to its final rotation
    public class ExplosionOnChildrenStateMachine : StateMachineBehaviour
    {
        /// <summary>
        /// Disables the parent's movement, physics and view, and aligns the explosion with the
        /// parent's rotation.
        /// </summary>
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            var parent = animator.transform.parent.gameObject;
            parent.GetComponent<SpriteRenderer>().ResetColor();
            Destroy(parent.GetComponent<NavigationModule>());
            parent.GetComponent<ViewBase>().enabled = false;
            var rigidBody = parent.GetComponent<Rigidbody2D>();
            // The rotation is copied before the rigidbody is destroyed.
            animator.transform.rotation = parent.transform.rotation;
            Destroy(rigidBody);
        }

        /// <summary>
        /// When the explosion state ends, the whole parent ship is removed.
        /// </summary>
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            Destroy(animator.transform.parent.gameObject);
        }
    }
}
