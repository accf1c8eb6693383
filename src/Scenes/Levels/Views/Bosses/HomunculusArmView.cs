/*
 * Controls one tentacle arm of the Homunculus boss, spawned under a HomunculusArmViewController
 * that sets its timing and target. After WigglingEffectTime it stops its wiggle and forward motion
 * and steers toward the target spacecraft. When it touches the target and no other arm is holding
 * it, it becomes the holder, turns back toward its parent and drags the target along every frame.
 * The arm is removed when its lifetime ends without a catch, when a caught target comes near the
 * parent, when HoldTime runs out on screen, or when the controller calls DestroyArm.
 */
using System.Collections;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Modules.Navigation;
using Assets.Scripts.System.Services;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Bosses
{
    public class HomunculusArmView : CollisionAwareView
    {
        /// <summary>
        /// Set once this arm catches the target; it blocks the lifetime destroy and makes Update
        /// drag the target.
        /// </summary>
        private bool _targetAcquired;

        // Assigned by the controller
        public float WigglingEffectTime { set; get; }

        // Assigned by the controller
        public bool IsAttackArm { set; get; }

        //Assigned by the controller
        public SpacecraftView TargetSpacecraft { set; get; }

        //Assigned by the controller
        public float Lifetime { get; set; }

        private HomunculusArmViewController _controller;

        /// <summary>
        /// Time.time at which a held target is let go; zero means no release time, and it stays
        /// zero when HoldTime is zero.
        /// </summary>
        private float _timeToRelease;

        public float HoldTime;

        public float TargetAcquiredColliderRadius = 3f;

        public float TargetAcquiredSpeed = 12f;

        public float TrackingSpeed = 6f;

        public float DistanceFromParentToRelease = 1f;

        /// <summary>
        /// Set at the start of DestroyArm so Update, attacks and collisions stop, and so the
        /// controller counts the arm as gone and spawns a replacement.
        /// </summary>
        public bool IsBeingDestroying { private set; get; }
  
        protected override void Start()
        {
            base.Start();
            _controller = GetComponentInParent<HomunculusArmViewController>();
            SetSprites();
            StartCoroutine(AttackAfter(WigglingEffectTime));
            StartCoroutine(DestroyAfter());
        }

        private void SetSprites()
        {
            var spriteRenderers = GetComponentsInChildren<SpriteRenderer>(true);

            foreach (var spriteRenderer in spriteRenderers)
            {
                // Copies the material of the controller's parent part so every sprite of the arm,
                // inactive ones included, looks like that part.
                spriteRenderer.material = _controller._parentPart.SpriteRenderer.material;
            }
        }

        private IEnumerator DestroyAfter()
        {
            yield return new WaitForSeconds(Lifetime);

            // A holding arm outlives its lifetime and ends through the release checks in Update
            // instead.
            if (!_targetAcquired)
            {
                yield return DestroyArm(false);
            }
        }

        private IEnumerator DestroyArm(bool removeRigidBody)
        {
            IsBeingDestroying = true;
            // Removing the navigation module and the forward behaviour stops the arm from
            // steering; the rigidbody goes only when asked, as on the release paths.
            Destroy(GetComponent<FollowTarget2NavigationModule>());
            var goForward = GetComponent<GoForwardBehaviour>();

            if (goForward != null)
            {
                Destroy(goForward);
            }

            if (removeRigidBody)
            {
                Destroy(GetComponent<Rigidbody2D>());
            }

            var comp = GetComponentInChildren<TrailRenderer>();

            // Shrinks the trail in 20 steps per second of Lifetime; with Lifetime 2 that is 40
            // steps of 0.1, 0.05 s apart, so the trail fades over about Lifetime seconds. The loop
            // ends early once no trail renderer remains.
            for (var i = 0; i < Lifetime * 20; i++)
            {
                if (!comp)
                {
                    break;
                }

                comp.time -= Lifetime / 20;
                yield return new WaitForSeconds(0.05f);
            }

            GetComponentInChildren<Animator>().SetTrigger("isDead");
            Destroy(gameObject);

        }

        private IEnumerator AttackAfter(float wigglingEffectTime)
        {
            yield return new WaitForSeconds(wigglingEffectTime);

            // An arm already being destroyed must not be given a new target.
            if (IsBeingDestroying)
            {
                yield break;
            }

            Destroy(GetComponent<GoForwardBehaviour>());
            Destroy(GetComponent<WigglingBehaviour2>());

            if (TargetSpacecraft && !_targetAcquired)
            {
                _controller.AudioService.PlayMiscSound(MiscSound.HomunculusArmExtending);
                SetTarget(TrackingSpeed, TargetSpacecraft.transform);
            }
        }

        private void SetTarget(float speed, Transform targetTransform, float torque = 120f)
        {
            var followTarget2NavigationModule = GetComponent<FollowTarget2NavigationModule>();
            followTarget2NavigationModule.enabled = true;
            // The module gets a new Spacecraft model holding just the given speed.
            followTarget2NavigationModule.Spacecraft = new System.Models.Spacecraft.Spacecraft{Speed = speed};
            followTarget2NavigationModule.Target = targetTransform;
            followTarget2NavigationModule.Torque = torque;
        }

        private void Update()
        {
            if (IsBeingDestroying)
            {
                return;
            }
            
            var distanceFromParent =
                Vector2.Distance(transform.parent.transform.position, transform.position);

            // Let the arm go after the hold time while it is on screen
            if (_timeToRelease != 0f && _timeToRelease < Time.time && GameObjectHelpers.IsOnScreen(gameObject))
            {
                StartCoroutine(DestroyArm(true));
            }

            // A caught target brought within DistanceFromParentToRelease of the parent ends the
            // arm with its rigidbody removed.
            if (_targetAcquired && distanceFromParent < DistanceFromParentToRelease)
            {
                StartCoroutine(DestroyArm(true));
            }

            // Track the spacecraft along with the arm
            if (_targetAcquired && TargetSpacecraft)
            {
                TargetSpacecraft.transform.position = transform.position;
            }

        }

        public override bool CanDispatchOnTriggerEnterCollision(GameObject go)
        {
            if (IsBeingDestroying)
            {
                return false;
            }
            
            // HoldingPlayer is tested with Unity's object truth check, so once the holding arm's
            // object is destroyed another arm may catch the target. The catching arm retargets its
            // parent at TargetAcquiredSpeed with the higher torque of 360.
            if (IsTargetGo(go) && !_controller.HoldingPlayer)
            {
                _controller.HoldingPlayer = this;
                SetTarget(TargetAcquiredSpeed,transform.parent.transform, 360f);
               _targetAcquired = true;

                if (HoldTime != 0f)
                {
                    _timeToRelease = Time.time + HoldTime;
                }
            }

            // The answer depends only on the object's name, whether or not a catch happened above.
            return go.name == "Player";
        }

        public void DestroyArm()
        {
            StartCoroutine(DestroyArm(false));
        }

        public bool IsTargetGo(GameObject go)
        {
            return TargetSpacecraft != null && go == TargetSpacecraft.gameObject;
        }

        /// <summary>
        /// Stay contacts are never dispatched.
        /// </summary>
        public override bool CanDispatchOnTriggerStayCollision(GameObject go)
        {
            return false;
        }
    }
}
