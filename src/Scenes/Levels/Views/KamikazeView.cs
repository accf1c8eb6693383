/*
 * Kamikaze craft whose explosion stops its navigation and plays the death animation on its first
 * child.
 */
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Modules.Navigation;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views
{
    public class KamikazeView : SpacecraftView
    {
        public override void Explode()
        {
            base.Explode();

            // Removes the behaviour and turns off navigation so the wreck stops steering toward
            // its target.
            Destroy(GetComponent<DeactivateFollowTargetNavigationModuleBehaviour>());
            GetComponent<NavigationModule>().enabled = false;

            // Expects at least one child; the animation is skipped if that child has no Animator.
            var animator = transform.GetChild(0).GetComponent<Animator>();
            if (animator != null)
            {
                animator.SetTrigger("isDead");
            }
        }
    }
}
