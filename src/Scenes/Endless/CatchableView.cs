/*
 * Base for collectible pickups that exist for TimeOnScreen seconds, shrinking their particle shape
 * toward MinRadius and fading in their name label while shown. Colliders call ShowInfo, HideInfo
 * and ProcessCatch. Subclasses override Catch to grant their reward and call base.Catch to destroy
 * the object.
 */
namespace Assets.Scripts.Scenes.Endless
{
    using Assets.Scripts.IOToolkit.Views;
    using Assets.Scripts.Unity.Helpers;

    using UnityEngine;
    using UnityEngine.UI;

    public class CatchableView : ViewBase
    {
        public Text Name;
        public ParticleSystem ParticleSystem;
        public float TimeOnScreen = 5.0f;

        public string DisplayName { get; set; }

        private bool _showName;
        private float _time;
        private float _timeToDestroy;
        private float _radius;
        private ParticleSystem.ShapeModule _shape;
        private ParticleSystem.MainModule _psMain;
        private bool _catched;

        private const float MinRadius = 0.01f;

        protected override void Start()
        {
            base.Start();

            this.DisplayName = this.DisplayName ?? string.Empty;
            this.Name.color = this.Name.color.ChangeAlpha(0f);
            this.Name.text = this.DisplayName;
            this._timeToDestroy = Time.time + this.TimeOnScreen;
            // The starting radius is the lerp's start value; the shape and main modules write
            // their changes straight through to the particle system.
            this._radius = this.ParticleSystem.shape.radius;
            this._shape = this.ParticleSystem.shape;
            this._psMain = this.ParticleSystem.main;
        }

        public void ShowInfo()
        {
            this.Name.text = this.DisplayName;
            this._showName = true;
        }

        private void FixedUpdate()
        {
            if (Time.time > this._timeToDestroy)
            {
                Destroy(gameObject);
            }

            // Progress runs from 0 at spawn to 1 at expiry: with TimeOnScreen 5, after 2 seconds
            // it is 0.4, so the radius has moved 40% of the way toward MinRadius.
            this._shape.radius = Mathf.Lerp(this._radius, MinRadius, 1f - (this._timeToDestroy - Time.time) / this.TimeOnScreen);
            this._psMain.startSpeed = -this._shape.radius;

            this.OnFixedUpdate();

            if (!this._showName)
            {
                return;
            }

            // _time grows at twice real time and Lerp clamps it, so the label reaches full opacity
            // about 0.5 seconds after ShowInfo.
            this.Name.color = this.Name.color.ChangeAlpha(Mathf.Lerp(0f, 1f, this._time += Time.fixedDeltaTime * 2f));
        }

        protected virtual void OnFixedUpdate() { }

        public virtual void HideInfo()
        {
            this._showName = false;
            this.Name.color = this.Name.color.ChangeAlpha(0f);
            // Resetting _time makes the next ShowInfo fade in from zero again.
            this._time = 0f;
        }

        public virtual void Catch()
        {
            Destroy(gameObject);
        }

        public void ProcessCatch()
        {
            // Blocks a second catch before the deferred Destroy takes effect, for example when
            // another collider fires in the same frame.
            if (this._catched)
            {
                return;
            }

            this._catched = true;
            this.Catch();
        }
    }
}
