/*
 * Plays random short animations on the child objects of a background. Start collects the direct
 * children and switches their Animators to the merchant variant if IsMerchant was set beforehand.
 * It then runs an endless coroutine that fires triggers on randomly picked children, with random
 * pauses between them.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components
{
    public class SelectionEffectBackgroundManager : ViewBase
    {
        public bool IsMerchant { get; set; }

        private readonly List<GameObject> _effects = new List<GameObject>();

        protected override void Start()
        {
            base.Start();

            foreach (Transform transform in gameObject.transform)
            {
                _effects.Add(transform.gameObject);
            }

            // IsMerchant is only read here, so changing it later does not affect effects that have
            // already started.
            if (IsMerchant)
            {
                foreach (var effect in _effects)
                {
                    effect.GetComponent<Animator>().SetBool("merchant", true);
                }
            }

            StartCoroutine(StartShowingEffects());
        }

        private IEnumerator StartShowingEffects()
        {
            while (true)
            {
                var nrOfConcurrent = RandomHelpers.Range(0, 5);

                for (var i = 0; i < nrOfConcurrent; i++)
                {
                    var idx = RandomHelpers.Range(0, _effects.Count - 1);
                    var animator = _effects[idx].GetComponent<Animator>();

                    // The trigger name is "0" or "1" depending on the child's index parity, so
                    // even and odd children play different animations.
                    animator.SetTrigger((idx % 2).ToString());

                    yield return new WaitForSeconds(RandomHelpers.Range(0f, .5f));
                }
            }
        }
    }
}
