using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Modules.Navigation;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Models
{
    // The parent gameObject of the animator is destroyed in the StateExit
    // In the same state, it resets the color and destroys the navigation module
    // Also, it can rotate the explosion to a random rotation
    public class ExplosionStateMachine : StateMachineBehaviour
    {
        public bool Rotate = true;

        /// <summary>
        /// Freezes the exploding object by disabling its view and removing its navigation module.
        /// If Rotate is set, it gets a random spin of 0 to 360 degrees.
        /// </summary>
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.GetComponent<SpriteRenderer>().ResetColor();
            Destroy(animator.GetComponent<NavigationModule>());
            animator.GetComponent<ViewBase>().enabled = false;
            if (Rotate)
            {
                animator.gameObject.transform.rotation = Quaternion.Euler(0, 0, RandomHelpers.Range(0, 360));
            }
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // The animator's own object is removed once the explosion state ends.
            Destroy(animator.gameObject);
        }
    }
}
