/*
 * Drives one segment of a chained boss. Each part follows the part it is attached to through a
 * position joint, wobbles its claws, can grow in from zero scale and can break apart. Attachment
 * may be requested before Start; the part is stored and the joint is wired once Start finds the
 * joint module. The static DelayCommon gives each new part a larger phase offset so claw motion is
 * out of step across parts. FixedUpdate either advances the grow animation or animates the claws,
 * and DetachAndExplode and Explode tear the part down with physics impulses before triggering the
 * death animation.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Bosses;
using Assets.Scripts.System.Modules.Navigation;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.Storage;
using Assets.Scripts.Unity.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Assets.Scripts.System.Helpers;

namespace Assets.Scripts.Scenes.Levels.Views.Bosses
{
    public class SpaceWinnerPartView : SpacecraftView
    {
        /// <summary>
        /// Joint offsets: HeadDistance when attached to a head, BodyDistance otherwise.
        /// </summary>
        public Vector2 HeadDistance;
        public Vector2 BodyDistance;

        public SpaceWinnerPart Part
        {
            get
            {
                // Null when the model is not a SpaceWinnerPart.
                return Spacecraft as SpaceWinnerPart;
            }
        }

        public bool CanDivergeFromFollowingPlayer { get; set; }

        private List<SpriteRenderer> _sprites = new List<SpriteRenderer>();
        private PositionJointNavigationModule _joint;
        private SpaceWinnerPartView _attachedPart;
        /// <summary>
        /// Every sprite except the part's own body sprite; null for the head and after detaching,
        /// which stops the wobble.
        /// </summary>
        private List<GameObject> _claws;

        //This checks that no (or very few) parts are in related sync.
        public static float DelayCommon = 80f;

        /// <summary>
        /// Phase offset for the claw sine wave, taken from DelayCommon in Start.
        /// </summary>
        public float Delay = 0;
        private const float DelayStep = 40;

        protected override void Start()
        {
            base.Start();
            _joint = GetComponent<PositionJointNavigationModule>();
            // Completes an AttachTo call made before Start, when the joint was not yet known.
            if (_attachedPart != null && _joint != null)
            {
                AttachTo(_attachedPart);
            }
            // Only renderers with a sprite take part in ordering, blinking and the explosion
            // scatter.
            this._sprites = base.GetComponentsInChildren<SpriteRenderer>().Where(sr => sr.sprite != null).ToList();
            if (Part.PartType != SpaceWinnerPartType.Head)
            {
                // The body sprite is the one named after the part type; every other sprite counts
                // as a claw.
                _claws = _sprites.Select(sr => sr.gameObject).Where(go => go.name != Part.PartType.ToString()).ToList();
            }

            // The first part gets 80, the next 160 and so on; DelayCommon is static, so the count
            // carries across all parts.
            Delay = DelayCommon;
            DelayCommon += 80;
            EnsureSpriteOrder();

        }

        /// <summary>
        /// Applies the order stored by SetSpritesOrder, so that call must come before Start to show
        /// at spawn.
        /// </summary>
        private void EnsureSpriteOrder()
        {
            foreach (var spriteRenderer in _sprites)
            {
                spriteRenderer.sortingOrder = _spriteOrder;
            }
        }

        public void AttachTo(SpaceWinnerPartView partView)
        {
            this._attachedPart = partView;
            if (_joint == null)
            {
                return;
            }
            // A head is joined through its first child object with HeadDistance; any other part
            // through its root object with BodyDistance.
            var part = partView.Part;
            _joint.AttachedObject = partView.gameObject;
            Vector2 distance = BodyDistance;
            if (part.IsHead)
            {
                distance = HeadDistance;
                _joint.AttachedObject = partView.gameObject.transform.GetChild(0).gameObject;
            }
            _joint.RelativePosition = distance;
        }

        private bool _isGrowing = false;

        private float _endtime;
        private int _spriteOrder = 0;

        const float GrowAnimationTime = 12f;

        /// <summary>
        /// Only stores the order; Start applies it, and so does growing once it passes 0.8 scale.
        /// </summary>
        public void SetSpritesOrder(int order)
        {
            _spriteOrder = order;
        }

        void FixedUpdate()
        {

            if (_isGrowing)
            {
                GrowUpdate();

            }
            else
            {
                if (_claws == null)
                {
                    return;
                }


                var i = 0;
                foreach (var claw in _claws)
                {
                    // Claws after the first two lag by 20 in phase, and dir alternates so
                    // neighbouring claws swing in opposite directions.
                    float thisDelay = i <= 1 ? Delay : Delay - 20;
                    int dir = i++ % 2 == 0 ? -1 : 1;
                    // The swing reaches at most 30 degrees either way and is applied on top of the
                    // part's own rotation.
                    float rotation = Mathf.Sin((Time.time + thisDelay) * 10) * 30 * dir;
                    claw.transform.rotation = Quaternion.Euler(0, 0, rotation) * gameObject.transform.rotation;
                }
            }
        }

        public override void StartHitBlinking(float damage)
        {
            Hit = true;
            // Hit is set even before the sprites are collected, in which case no blink runs.
            if (_sprites == null)
            {
                return;
            }
            foreach (var sprite in _sprites)
            {
                StartCoroutine(HitBlinking(sprite));
            }
        }

        protected override MiscSound GetHitSound()
        {
            return MiscSound.SpaceWinnerDamage;
        }

        public void DetachAndExplode()
        {

            StartCoroutine(DoDetachAndExplode());

        }

        /// <summary>
        /// Order matters: the joint is released first, then speed and the direction toward the
        /// attached part are captured before the 0.8 second pause. After the pause, colliders are
        /// disabled and each rigidbody is pushed along that direction. The vector is not
        /// normalized, so a part farther from its neighbour gets a larger impulse. An attached part
        /// is required.
        /// </summary>
        private IEnumerator DoDetachAndExplode()
        {
            if (_joint != null)
            {
                _joint.enabled = false;
            }
            var speed = Spacecraft.Speed;
            Vector3 dirVector = _attachedPart.transform.position - transform.position;
            yield return new WaitForSeconds(0.8f);
            var colliders = GetComponentsInChildren<Collider2D>();
            foreach (var collider in colliders)
            {
                collider.enabled = false;
            }
            var rbs = GetComponentsInChildren<Rigidbody2D>();
            foreach (var rb in rbs)
            {
                rb.AddForce(PhysicsHelpers.GetRequiredAcceleraton(speed, rb.drag) * dirVector, ForceMode2D.Impulse);
            }
            // Stops the claw wobble so the pieces move only by physics.
            _claws = null;
            yield return new WaitForSeconds(1);
            Explode();
        }

        public override void Explode()
        {
            StartExploding();

        }

        /// <summary>
        /// Each sprite becomes its own rigidbody carrying the parent's velocity, with its collider
        /// off, drag 1, and a random impulse and spin of up to 10 each way. The part scatters while
        /// the animator plays the isDead trigger.
        /// </summary>
        private void StartExploding()
        {
            var animator = GetComponent<Animator>();
            // Heads switch to a dedicated explosion controller loaded from the mainassets bundle
            // before the trigger is set.
            if (Part.IsHead)
            {
                var controller = AssetBundleManager.Instance.LoadObject("mainassets",
                    "Animations/Animations Controller/Bosses/Space Winner/SpaceWinnerHeadExplosionController.controller");
                animator.runtimeAnimatorController = controller as RuntimeAnimatorController;
            }
            var nav = GetComponent<FollowTarget2NavigationModule>();
            if (nav != null)
            {
                nav.enabled = false;
            }
            var rb = GetComponent<Rigidbody2D>();
            foreach (var sprite in _sprites)
            {
                var body = sprite.gameObject.AddComponent<Rigidbody2D>();
                body.velocity = rb.velocity;
                var collider = sprite.gameObject.GetComponent<Collider2D>();
                if (collider != null)
                {
                    collider.enabled = false;
                }
                body.drag = 1;
                body.AddForce(new Vector2(RandomHelpers.Range(-10f, 10f), RandomHelpers.Range(-10f, 10f)), ForceMode2D.Impulse);
                body.AddTorque(RandomHelpers.Range(-10f, 10f), ForceMode2D.Impulse);
            }
            // remove main sprite so that it is not "doubled" in the explosion.
            if (_sprites.Count > 0)
            {
                _sprites[0].enabled = false;
            }
            if (AudioService != null)
            {
                AudioService.PlayMiscSound(MiscSound.SpaceWinnerExplosion);
            }
            animator.SetTrigger("isDead");

        }



        /// <summary>
        /// Runs from FixedUpdate, so each step closes a deltaTime*2 fraction of the remaining gap;
        /// with a 0.02 s step the scale goes 0, 0.04, about 0.078, and so on. At 0.95 the scale
        /// snaps to 1, head navigation is restored and growing stops.
        /// </summary>
        private void GrowUpdate()
        {
            Vector3 scale = gameObject.transform.localScale;
            if (Math.Abs(scale.x) >= 0.95)
            {
                //done 
                gameObject.transform.localScale = new Vector3(1, 1, 1);
                SetNavigationIfHead(true);
                _isGrowing = false;

            }
            else
            {

                gameObject.transform.localScale = Vector3.Lerp(gameObject.transform.localScale, new Vector3(1, 1, 1), Time.deltaTime * 2);
                // Past 0.8 the part moves from behind everything (order -1) back to its stored
                // sorting order.
                if (gameObject.transform.localScale.x > 0.8f)
                {
                    SetSortingOrder(_spriteOrder);
                }
            }

        }


        /// <summary>
        /// Starts growing from zero scale behind other sprites; for a head, speed is reversed and
        /// rotation frozen until GrowUpdate finishes.
        /// </summary>
        public void Grow()
        {
            SetNavigationIfHead(false);
            SetSortingOrder(-1);
            gameObject.transform.localScale = new Vector3(0, 0, 0);
            _endtime = Time.time + GrowAnimationTime;
            _isGrowing = true;

        }

        private void SetNavigationIfHead(bool moveToTarget)
        {
            if (Part.PartType == SpaceWinnerPartType.Head)
            {
                if (moveToTarget)
                {
                    Spacecraft.Speed = Spacecraft.InitialSpeed.Value;
                }
                else
                {
                    // Negates the current speed, so the head moves the opposite way while growing;
                    // the restore uses InitialSpeed instead of negating again.
                    Spacecraft.Speed = -Spacecraft.Speed;
                }
                GetComponent<FollowTarget2NavigationModule>().DisableRotation = !moveToTarget;
            }
        }

        private void SetSortingOrder(int order)
        {
            // Covers every child renderer, including those without a sprite that _sprites skips.
            var sprites = gameObject.GetComponentsInChildren<SpriteRenderer>().Reverse();
            foreach (var spriteRenderer in sprites)
            {
                spriteRenderer.sortingOrder = order;
            }

        }
    }
}
