/*
 * Plays the rim impact effect by handing timing values and a collision point to its shader. The
 * half and full durations are set once at Start. Each hit stores the world position of the hitting
 * object and restarts a millisecond countdown. Update writes that countdown to the shader on every
 * frame until it falls below zero.
 */
namespace Assets.Scripts.Scenes.Components.Elements
{
    using UnityEngine;

    public class RimShieldView : ShieldComponentView
    {
        private const string CollisionPosPropName = "_CollisionPosition";

        private const string TimePropName = "_EffectTime";

        private const string HalfTimeAnimPropName = "_HalfTime";

        private const string FullTimeAnimPropName = "_FullTime";

        private const string ColorPropName = "_ImpactColor";

        protected override void Start()
        {
            base.Start();
            // The shader gets AnimationTime in milliseconds, for example 500 gives a half time of
            // 250.
            Renderer.material.SetFloat(HalfTimeAnimPropName, AnimationTime/2);
            Renderer.material.SetFloat(FullTimeAnimPropName, AnimationTime);
            Renderer.material.SetColor(ColorPropName, Color);
        }

        private void Update()
        {
            if (!IsAnimating)
                return;
            // Frame time is converted to milliseconds to match AnimationTime. The last value
            // written is slightly negative.
            CurrAnimationTime -= Time.deltaTime * 1000;
            Renderer.material.SetFloat(TimePropName, CurrAnimationTime);
            if (CurrAnimationTime < 0f)
                IsAnimating = false;
        }

        public override void AnimateHit(GameObject o)
        {
            if(!o || !Renderer)
                return;
            // The world position is passed unconverted, unlike the directional shield, which works
            // in local space.
            Renderer.material.SetVector(CollisionPosPropName, o.gameObject.transform.position);
            CurrAnimationTime = AnimationTime;
            IsAnimating = true;
        }
    }
}
