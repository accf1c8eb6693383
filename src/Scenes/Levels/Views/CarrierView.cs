/*
 * Spacecraft view that, on exploding, hides the propulsion object and plays a death animation
 * through the Animator, if there is one.
 */
using Assets.Scripts.Scenes.Levels.Views;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views
{
    public class CarrierView : SpacecraftView
    {
        public GameObject Propulsion;

        private Animator _animator;

        public override void Explode()
        {
            base.Explode();


            _animator = GetComponent<Animator>();
            if (_animator == null)
            {
                return;
            }

            Propulsion.SetActive(false);
        }

        protected override void Update()
        {
            base.Update();

            // _animator is only set in Explode, so the "isDead" trigger is set on every frame
            // after the explosion.
            if (_animator)
            {
                _animator.SetTrigger("isDead");
            }
        }
    }
}
