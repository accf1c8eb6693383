/*
 * Fades a UI Image in from transparent to the alpha it was authored with. Each physics step adds a
 * Speed fraction of the remaining gap.
 */
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.System.Behaviours
{
    [RequireComponent(typeof (Image))]
    public class FadeInBehaviour : MonoBehaviour
    {
        private float _targetAlpha;
        private Image Component;
        private float _startTime;
        public float Speed = 0.08f;

        private float CurrentAlpha
        {
            get { return Component.color.a; }
        }

        protected void Start()
        {
            Component = GetComponent<Image>();
            // The authored alpha becomes the target, and the image is then set to transparent.
            _targetAlpha = Component.color.a;
            _startTime = Time.time;
            Component.ChangeColorAlpha(0);
        }

        private void FixedUpdate()
        {
            if (CurrentAlpha == _targetAlpha)
                return;
            // Example: with target 1 and Speed 0.08, alpha goes 0, 0.08, 0.1536 and so on,
            // shrinking the gap by 8% each step.
            var delta = Speed * (_targetAlpha - CurrentAlpha);
            Component.ChangeColorAlpha(delta + CurrentAlpha);
            // Snaps to the exact target once it is reached, so the equality check above can stop
            // further updates.
            if (CurrentAlpha >= _targetAlpha)
                Component.ChangeColorAlpha(_targetAlpha);
        }
    }
}
