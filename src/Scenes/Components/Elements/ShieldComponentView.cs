/*
 * Base class for the shield's visual layers, holding the shared timer, renderer, duration and
 * color. Renderer is looked up in Start, so it stays null until then. Each subclass defines how a
 * hit is drawn through AnimateHit.
 */
namespace Assets.Scripts.Scenes.Components.Elements
{
    using Assets.Scripts.IOToolkit.Views;
    using Assets.Scripts.Unity.Helpers;

    using UnityEngine;

    public abstract class ShieldComponentView : ViewBase
    {
        /// <summary>
        /// Countdown used by RimShieldView. DirectionalShieldView keeps its own timer.
        /// </summary>
        protected float CurrAnimationTime;

        protected bool IsAnimating;

        protected MeshRenderer Renderer;

        public float AnimationTime;

        public Color Color;

        protected override void Start()
        {
            base.Start();
            Renderer = GetComponent<MeshRenderer>();
            gameObject.SetParentLayer();
        }

        public abstract void AnimateHit(GameObject obj);
    }
}
