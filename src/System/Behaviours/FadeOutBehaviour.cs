/*
 * Each physics step, lerps the sprite color toward the same RGB with alpha 0. The fraction used is
 * fixedDeltaTime*FadeTime; with 0.02 and 1, about 2% of the remaining alpha goes per step. The
 * alpha only approaches zero, and the object is kept.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    [RequireComponent(typeof(SpriteRenderer))]
    public class FadeOutBehaviour : ComponentMonoBehaviour<SpriteRenderer>
    {

        private  Color _targetColor;
        public int FadeTime = 1;
        

        protected override void Start()
        {
            base.Start();
            _targetColor = new Color(Component.color.r,Component.color.g,Component.color.b,0);
        }
        private void FixedUpdate()
        {
            Component.color = Color.Lerp(Component.color, _targetColor, Time.fixedDeltaTime*FadeTime);
        }
    }
}
