/*
 * Plays out a projectile's lifetime on a 2D rigidbody view: DestroyAfter waits most of the given
 * lifetime, fades the view out over the remainder and then marks it destroyed. Subclasses start
 * the coroutine and use the cached Rigidbody2D.
 */
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    [RequireComponent(typeof(Rigidbody2D))]
    public class SimpleProjectileView : ProjectileView
    {
        protected Rigidbody2D Rigidbody2D;
        private readonly float maxFadeTime = 0.4f;
        private readonly float minFadePercentage = 0.2f;

        protected override void Awake()
        {
            base.Awake();
            // RequireComponent guarantees the Rigidbody2D exists, so this lookup does not return
            // null.
            Rigidbody2D = GetComponent<Rigidbody2D>();
        }

        /// <summary>
        /// The fade takes 20% of the lifetime, capped at 0.4 s. For a lifetime of 1 s: fade 0.2 s,
        /// wait 0.8 s, fade, then destroy. For 5 s: min(1.0, 0.4) = 0.4, so it waits 4.6 s first. A
        /// zero lifetime makes both waits zero.
        /// </summary>
        protected IEnumerator DestroyAfter(float rangeLifetime)
        {
            var fadingTime = Mathf.Min(rangeLifetime * minFadePercentage, maxFadeTime);
            yield return new WaitForSeconds(rangeLifetime - fadingTime);
            // FadeToZero runs as its own coroutine at the same time as the wait below, so the fade
            // and the countdown to destruction end together.
            StartCoroutine(FadeToZero(fadingTime));
            yield return new WaitForSeconds(fadingTime);
            MarkAsDestroyed();
        }
    }
}
