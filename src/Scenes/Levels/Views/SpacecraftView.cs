/*
 * Unity view for a spacecraft that gives hit feedback, drives the player's vertical tilt animation
 * and handles death. StartHitBlinking sets the Hit flag and starts a short colour-flash coroutine.
 * Update then consumes that flag at most once per HitPeriod to play a hit sound. Start caches the
 * renderer, rigidbody, animator and explosion handler. It also applies the lost-ship material or
 * the current colour, and records the colour that blinking restores. Trigger entries from the
 * ship's own layer can be filtered out, while stay and enter collisions always pass.
 */
using System.Collections;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Components.Fx;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules.Perk;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.Storage;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Scenes.Levels.Views
{
    public class SpacecraftView : CollisionAwareView
    {
        [Inject]
        public IAudioService AudioService { get; set; }
        public Spacecraft Spacecraft { get; set; }

        private Rigidbody2D _rigidbody2D;
        private SpriteRenderer _renderer;
        private RuntimeFeatureModule _featureModule;
        private ProjectileExplosionControllerView _projExplosionHandler;

        /// <summary>
        /// Set by every hit. Update clears it after playing a sound, so several hits within one
        /// HitPeriod produce a single sound.
        /// </summary>
        protected bool Hit;
        /// <summary>
        /// Prevents overlapping blink coroutines on the main renderer. HitBlinking clears it when
        /// it finishes.
        /// </summary>
        protected bool IsBlinking;
        private float _nextHitCheck;

        private RuntimeFeatureModule FeatureModule
        {
            // The component is looked up on first access and cached after that.
            get { return _featureModule ?? (_featureModule = GetComponent<RuntimeFeatureModule>()); }
        }

        private const float HitPeriod = 0.1f;

        protected Animator Animator;

        private bool _isDrone;

        /// <summary>
        /// Renderer colour recorded at the end of Start. It stays null until then, and blinking
        /// skips the restore while it is null.
        /// </summary>
        private Color? _origColor;

        protected virtual IEnumerator HitBlinking(SpriteRenderer sRenderer)
        {
            SpriteRendererHelpers.SimpleHitColor(sRenderer);
            yield return new WaitForSeconds(0.05f);
            SpriteRendererHelpers.ResetColor(sRenderer);
            // Reapplies the colour recorded in Start after the helper's reset. The renderer check
            // skips a renderer that has been destroyed.
            if (_origColor != null && sRenderer)
            {
                sRenderer.color = _origColor.Value;
            }
            IsBlinking = false;
        }

        public virtual void StartHitBlinking(float damage)
        {
            Hit = true;

            // While a flash is running, further hits only mark Hit for the sound and do not
            // restart the flash.
            if (IsBlinking)
            {
                return;
            }

            StartCoroutine(HitBlinking(_renderer));

            IsBlinking = true;
        }

        protected virtual void Update()
        {

            // Only non-drone ships tagged Player get the tilt animation, and it runs every frame
            // before the hit-sound throttle below.
            if (tag == "Player" && !_isDrone)
            {
                UpdateRotationAnimation();
            }

            // Throttles hit sounds: after one plays, nothing more is checked until HitPeriod (0.1
            // s) has passed.
            if (Time.time < _nextHitCheck)
            {
                return;
            }

            if (Hit)
            {
                if ("Player" == transform.tag)
                {
                    // Player ships use PlayPlayerHit with their Spacecraft. Other ships play a
                    // sound only when a subclass returns one from GetHitSound and an audio service
                    // is injected.
                    AudioService.PlayPlayerHit(Spacecraft);
                }
                else if (MiscSound.None != GetHitSound() && AudioService != null)
                {
                    AudioService.PlayMiscSound(GetHitSound());
                }
                Hit = false;

                _nextHitCheck = Time.time + HitPeriod;
            }
        }

        private void UpdateRotationAnimation()
        {
            // Skipped while the time scale is zero, so the animator keeps its last values during a
            // pause.
            if (Time.timeScale == 0)
            {
                return;
            }

            var yVelocity = _rigidbody2D.velocity.y;
            // Example: y velocity 2 gives Y = 2 with flipX true, and y velocity -2 gives Y = 2
            // with flipX false.
            Animator.SetFloat("Y", Mathf.Abs(yVelocity));
            _renderer.flipX = yVelocity > 0;
        }

        protected virtual MiscSound GetHitSound()
        {
            // Base ships have no hit sound for the non-player path. Subclasses override this to
            // supply one.
            return MiscSound.None;
        }

        protected override void Start()
        {
            base.Start();
            _renderer = GetComponent<SpriteRenderer>();

            // Lost ships get the shared lost-ship material on every child sprite.
            if (Spacecraft.IsLostSpacecraft)
            {
                SetupLostShpacecraft();
            }

            _rigidbody2D = GetComponent<Rigidbody2D>();
            _projExplosionHandler = gameObject.GetOrAddComponent<ProjectileExplosionControllerView>();
            Animator = GetComponent<Animator>();

            if (Animator != null)
            {
                // The animator advances in the physics loop rather than once per rendered frame.
                Animator.updateMode = AnimatorUpdateMode.AnimatePhysics;
            }

            if (gameObject.tag == "Player")
            {
                // Gold player ships fire isGold and other player ships fire IsPlayer, in each case
                // only if that trigger exists.
                Animator.SetTriggerIfExists(Spacecraft.IsGold ? "isGold" : "IsPlayer");
            }

            // Update reads this to keep drones out of the tilt animation.
            _isDrone = gameObject.layer == LayerMask.NameToLayer("Drones");

            // The spacecraft's current colour is applied before the original colour is recorded,
            // so blinking returns to that colour.
            ResetColor();
            if (_renderer)
            {
                _origColor = _renderer.color;
            }
        }

        /// <summary>
        /// Shared by every SpacecraftView and loaded from the misc asset bundle the first time a
        /// lost ship needs it.
        /// </summary>
        private static Material _lostShipMaterial;

        protected void SetupLostShpacecraft()
        {
            if (_lostShipMaterial == null)
            {
                _lostShipMaterial = (Material)AssetBundleManager.Instance.LoadObject("misc", "materials/lostshipmaterial.mat");
            }
            // Inactive children are included, so sprites that are enabled later also carry the
            // material.
            foreach (var s in GetComponentsInChildren<SpriteRenderer>(true))
            {
                s.material = _lostShipMaterial;
            }
        }

        public void ResetColor()
        {
            // When the spacecraft has no current colour, the renderer keeps whatever colour it
            // has.
            if (Spacecraft.CurrentColor != null)
            {
                _renderer.color = Spacecraft.CurrentColor.Value;
            }
        }

        /// <summary>
        /// Stops shooting, disables the collider so no further hits register, and fires the isDead
        /// trigger when an animator is present.
        /// </summary>
        public virtual void Explode()
        {
            var shooting = GetComponent<WeaponsModuleView>();
            var animator = GetComponent<Animator>();

            if (shooting != null)
            {
                shooting.IsEnabled = false;
            }

            GetComponent<Collider2D>().enabled = false;

            if (animator != null)
            {
                animator.SetTrigger("isDead");
            }
        }

        /// <summary>
        /// Set by perks that pull objects of the ship's own layer around it, so those pass through.
        /// </summary>
        public bool DeactivateSameLayerCollisions { get; set; }

        public override bool CanDispatchOnTriggerEnterCollision(GameObject go)
        {
            // While the flag is set, trigger entries from objects on the ship's own layer are
            // dropped. Otherwise the base rule decides.
            return !(DeactivateSameLayerCollisions && go.layer == gameObject.layer) && base.CanDispatchOnTriggerEnterCollision(go);
        }

        public override bool CanDispatchOnTriggerStayCollision(GameObject go)
        {
            //	All gameObject's and views should implement their own
            //	collision handlers
            return true;
        }

        public override bool CanDispatchOnCollisionEnterCollision(GameObject go)
        {
            //All gameObject's and view should implement their own
            //collision handlers
            return true;
        }

        public void SetCloaking(bool isActive)
        {
            FeatureModule.SetCloaking(isActive);
        }

        public void SpawnProjectileExplosion(Scenes.Levels.Views.Weapons.ProjectileView projectile)
        {
            // The handler is fetched or added in Start, so this relies on Start having run.
            _projExplosionHandler.HandleProjectileHit(projectile);
        }
    }
}
