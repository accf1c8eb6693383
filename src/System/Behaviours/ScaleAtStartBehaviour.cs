/*
 * Grows the object's uniform scale toward 1 over ScaleTime seconds, then removes this component.
 */
using Assets.Scripts.IOToolkit.Views;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    internal class ScaleAtStartBehaviour : ViewBase
    {
        public float StartScale = 0.1f;

        public float ScaleTime = 1f;

        private float _startTime;

        protected override void Start()
        {
            // StartScale only holds until the first physics step, which sets the scale to the
            // elapsed fraction.
            transform.localScale = new Vector3(StartScale, StartScale, StartScale);
            _startTime = Time.time;

            base.Start();
        }

        private void FixedUpdate()
        {
            // Example: ScaleTime 1 and 0.5 s elapsed give scale 0.5. Clamping to 1 makes the
            // equality check below reliable.
            var percentage = (Time.time - _startTime) / ScaleTime;
            if (percentage > 1f)
            {
                percentage = 1f;
            }

            transform.localScale = new Vector3(percentage, percentage, percentage);

            if (percentage == 1f)
            {
                // Destroys only this component, so the object keeps scale 1.
                Destroy(this);
            }
        }
    }
}
