/*
 * At random intervals between MinTimeBetweenActivations and MaxTimeBetweenActivations, picks one
 * child Animator and turns it and its object on. Start collects every child Animator, including
 * inactive ones, and builds an index array 0..n-1 for shuffling. The chosen element is placed at a
 * random screen point with a random z rotation. Nothing here turns elements off again.
 */
using System.Linq;
using Assets.Scripts.Unity.Helpers;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    internal class EnableAnimatorBehaviour : View
    {
        private float _nextTime;
        private Animator[] _elements;
        private Vector3 _spriteSize;
        private int[] _array;
        public int MaxElementsOnScreen = 1;
        public float MinTimeBetweenActivations = 0.5f;
        public float MaxTimeBetweenActivations = 2f;

        protected override void Start()
        {
            base.Start();
            _spriteSize = GetComponent<SpriteRenderer>().bounds.size;
            _elements = GetComponentsInChildren<Animator>(true);
            _array = new int[_elements.Length];
            for (int i = 0; i < _array.Length; i++)
                _array[i] = i;
        }

        private void Update()
        {
            // _nextTime starts at 0, so the first activation happens on the first Update.
            if (_nextTime > Time.time)
                return;
            _nextTime = Time.time + RandomHelpers.Range(MinTimeBetweenActivations, MaxTimeBetweenActivations);
            // Takes only the first index of UniqueShuffle's ordering of the index array, so
            // exactly one element is chosen per activation.
            var pickedElement = _array.UniqueShuffle().Take(1);
            foreach (var element in pickedElement)
            {
                var index = element;
                var animator = _elements[index];
                animator.gameObject.SetActive(true);
                animator.enabled = true;
                var randomPointOnScren = ScreenHelpers.GetRandomPointOnScren(1);
                // The random point is used directly as the world position.
                animator.gameObject.transform.position = randomPointOnScren;
                // Rotates about z only, using an angle from RandomHelpers.Range(0, 180).
                animator.transform.rotation = Quaternion.Euler(0, 0, RandomHelpers.Range(0, 180));
            }
        }
    }
}
