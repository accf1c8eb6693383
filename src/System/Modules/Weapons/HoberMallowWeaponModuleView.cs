/*
 * Runs a two-phase boss firing sequence. Activate stores the firing time and, after an optional
 * delay, enables the AI and sets the animator's tell parameter to 3. The parameter's hash is
 * supplied by the subclass. Fire, called by other code, then plays a unique sound and fires for
 * the stored time. After that it stops the sound and disables both firing and the AI.
 */
using System.Collections;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Services;
using UnityEngine;

namespace Assets.Scripts.System.Modules.Weapons
{
    public abstract class HoberMallowWeaponModuleView : BossWeaponModuleView
    {
        [Inject]
        public IAudioService AudioService { get; set; }


        protected override void Start()
        {
            base.Start();
            _animator = GetComponent<Animator>();
        }

        private Animator _animator;
        public Arch SlotsArch;
        /// <summary>
        /// Passed to the animator as the tell value.
        /// </summary>
        private int _firingTellCount = 3;

        private float _timeFiring;


        /// <summary>
        /// Activates with no delay.
        /// </summary>
        public void Activate(float timeFiring)
        {
            Activate(0, timeFiring);
        }

        public void Activate(float delay, float timeFiring)
        {
            // Stored for Fire, so Activate must run before Fire or the firing time stays 0.
            _timeFiring = timeFiring;
            StartCoroutine(ActivateTellAnimation(delay));
        }

        protected abstract int GetFiringTellParameterHash();

        protected IEnumerator ActivateTellAnimation(float delay)
        {
            yield return new WaitForSeconds(delay);
            AiManager.IsEnabled = true;
            _animator.SetInteger(GetFiringTellParameterHash(), _firingTellCount);
        }

        /// <summary>
        /// Uses the firing time from the last Activate call.
        /// </summary>
        public void Fire()
        {
            StartCoroutine(FireCoroutine(_timeFiring));
        }

        protected IEnumerator FireCoroutine(float timeFiring)
        {
            AudioService.PlayUnique(MiscSound.HoberMallowFiring);
            AiManager.FireSimple = true;
            yield return new WaitForSeconds(timeFiring);
            AudioService.StopUnique(MiscSound.HoberMallowFiring);
            AiManager.FireSimple = false;
            // Both flags are cleared, so the module stays idle until the next Activate.
            AiManager.IsEnabled = false;
        }
    }
}
