/*
 * Shield parent that sets up its two visual children and forwards hits to them. Awake finds the
 * directional and rim views among its children. Initialize, called after Awake, copies colors,
 * duration and the AnimateShield flag down and scales the object from Radius. The children read
 * Color in their own Start, so Initialize has to run before that for the colors to reach their
 * shaders. Start and OnDestroy register and unregister the shield with a RuntimeFeatureModule on
 * the parent object, if there is one.
 */
namespace Assets.Scripts.Scenes.Components.Elements
{
    using Assets.Scripts.IOToolkit.Views;
    using Assets.Scripts.System.Modules.Perk;
    using Assets.Scripts.Unity.Helpers;

    using UnityEngine;

    public class ShieldView : CollisionAwareView
    {
        public float Radius = 0.5f;

        public float AnimationTime = 500;

        public bool AnimateShield = true;

        public Color ShieldColor;

        public Color ImpactColor;

        private const float SphereToCircleScale = 3f;

        private RuntimeFeatureModule _runtimeFeatureModule;

        private DirectionalShieldView _dirShield;

        private RimShieldView _hitShield;

        public bool DealsDamage { get; set; }

        protected override void Awake()
        {
            base.Awake();
            _dirShield = GetComponentInChildren<DirectionalShieldView>();
            _hitShield = GetComponentInChildren<RimShieldView>();
        }

        public void Initialize()
        {
            _hitShield.Color = ImpactColor;
            _dirShield.Color = ShieldColor;
            // The scale is three times Radius on every axis, so the default 0.5 gives 1.5.
            transform.localScale = new Vector3(SphereToCircleScale * Radius, SphereToCircleScale * Radius, SphereToCircleScale * Radius);
            _hitShield.AnimationTime = _dirShield.AnimationTime = AnimationTime;
            _dirShield.AnimateShield = AnimateShield;
        }

        protected override void Start()
        {
            base.Start();
            gameObject.SetParentLayer();
            // The module is looked up on the direct parent. If it has none, nothing is reported.
            _runtimeFeatureModule = gameObject.transform.parent.gameObject.GetComponent<RuntimeFeatureModule>();
            if (_runtimeFeatureModule)
            {
                _runtimeFeatureModule.ReportShield(this, true);
            }
        }

        public void StartAnimating(GameObject o)
        {
            _hitShield.AnimateHit(o);
            _dirShield.AnimateHit(o);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Unregistering is skipped when the module has already been destroyed, for example
            // during a scene teardown.
            if (!GameObjectHelpers.IsDestroyed(_runtimeFeatureModule))
            {
                _runtimeFeatureModule.ReportShield(this, false);
            }
        }
    }
}
