/*
 * Drives the directional shield's shader. A ripple spreads from a point and fades out, with the
 * point given either locally or as a world hit position. Start sets the color and, after a 0.1
 * second delay, plays one opening ripple from the local origin. Each later hit restarts the ripple
 * at the hit point. Update then counts a millisecond timer down from AnimationTime and feeds the
 * shader a spread value and an opacity on each frame until the timer drops below zero.
 */
namespace Assets.Scripts.Scenes.Components.Elements
{
    using global::System.Collections;
    using UnityEngine;

    public class DirectionalShieldView : ShieldComponentView
    {
        private const string CollisionPositionPropName = "_Position";

        private const string OffsetPositionPropName = "_Offset";

        private const string OpacityPropName = "_RadialFactor";

        private const string ColorPropName = "_Color";

        /// <summary>
        /// Remaining ripple time in milliseconds. Animate sets it to AnimationTime, and
        /// SetPropTimeInShader lowers it each frame.
        /// </summary>
        private float _currAnimationTime;

        private const float MinCoorValue = 0f;

        /// <summary>
        /// Opacity that the opening ripple starts from. Update subtracts the progress percent from
        /// it, so an opening ripple ends near 0.2.
        /// </summary>
        private const float ShieldAnimationOpacityInitialValue = 1.2f;

        /// <summary>
        /// Opacity that every ripple starts from once the first one has finished, so hit ripples
        /// start dimmer than the opening one.
        /// </summary>
        private const float ShieldHitOpacityInitialValue = 0.7f;

        private float _shieldOpacityStartValue = ShieldAnimationOpacityInitialValue;

        public bool AnimateShield = true;

        protected override void Start()
        {
            base.Start();
            Renderer.material.SetColor(ColorPropName, Color);
            StartCoroutine(StartAnimation());
        }

        private IEnumerator StartAnimation()
        {
            yield return new WaitForSeconds(0.1f);
            Animate(new Vector3(0f, 0f, 0f), true);
        }
        
        public override void AnimateHit(GameObject o)
        {
            Animate(o.transform.position);
        }

        private void Update()
        {
            if (!IsAnimating)
                return;
            var percent = SetPropTimeInShader(OffsetPositionPropName, AnimationTime, ref _currAnimationTime);
            // Example with the opening value 1.2: halfway through, percent is 0.5, so opacity is
            // 0.7.
            Renderer.material.SetFloat(OpacityPropName, _shieldOpacityStartValue -percent);
            // Once the timer passes zero, opacity is forced to 0. The start value then switches to
            // the hit value for all later ripples.
            if (_currAnimationTime < MinCoorValue)
            {
                Renderer.material.SetFloat(OpacityPropName, 0f);
                IsAnimating = false;
                _shieldOpacityStartValue = ShieldHitOpacityInitialValue;
            }
        }

        private void Animate(Vector3 hitPoint, bool isLocal = false)
        {
            if (!transform || !Renderer || !Renderer.material)
                return;
            IsAnimating = true;
            _currAnimationTime = AnimationTime;
            // Hit positions come in world space and are turned into the shield's local space. The
            // opening ripple already passes local coordinates.
            var pos = isLocal == false ? transform.InverseTransformPoint(hitPoint) : hitPoint;

            Renderer.material.SetVector(CollisionPositionPropName, pos);
            // Update overwrites this opacity on the next frame with the start value minus
            // progress.
            Renderer.material.SetFloat(OpacityPropName, 1f);
        }

        /// <summary>
        /// Returns progress as (max - step) / max, for example max 500 and step 125 give 0.75, and
        /// writes its square root to the shader when AnimateShield is on. The square root makes the
        /// spread grow fast early and then slow down. It also counts step down by the frame time,
        /// because the times here are in milliseconds.
        /// </summary>
        private float SetPropTimeInShader(string prop, float max, ref float step, bool inverse = false)
        {
            var percent = (max - step) / max;
            if (inverse)
                percent = 1 - percent;
            if (AnimateShield)
                Renderer.material.SetFloat(prop, Mathf.Sqrt(percent));
            step -= Time.deltaTime * 1000;
            return percent;
        }
    }
}
