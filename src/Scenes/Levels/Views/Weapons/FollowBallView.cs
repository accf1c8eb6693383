/*
 * Ball projectile that, after a random up or down launch, watches its position each physics step
 * until it passes a fraction of the world size on y or on x, whichever comes first. It then locks
 * into that mode: each step it stops and is pushed across the other axis toward the player, and
 * once aligned within RelativeDistanceToPlayerToFire it is pushed along the locked axis toward the
 * player and stops steering. A negative _maxY or _maxX marks the chosen mode.
 */
using System;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    public class FollowBallView : BallViewBase
    {
        private float _maxY;
        private float _maxX;
        private bool _fired;
        public float MaxYRelative = 0.9f;
        public float MaxXRelative = 0.9f;

        public float RelativeDistanceToPlayerToFire = 0.1f;

        protected override void Start()
        {
            base.Start();
            _maxY = ScreenHelpers.WorldSize.y * MaxYRelative;
            _maxX = ScreenHelpers.WorldSize.x * MaxXRelative;
        }

        protected override void DoFixedUpdate()
        {
            if (_fired || !Player)
                return;

            if (_maxY < 0)
            {
                HandleYFire();
            }

            if (_maxX < 0)
            {
                HandleXFire();
                return;
            }
            else
            {
                var pos = transform.position;
                if (Mathf.Abs(pos.y) >= _maxY)
                {
                    // Setting -1 flags the y mode; the else branch then always matches this test
                    // again, so _maxX can no longer be flagged and the two modes never both run.
                    _maxY = -1;
                }
                else if (Mathf.Abs(transform.position.x) >= _maxX)
                {
                    _maxX = -1;
                }
            }
        }

        private void HandleXFire()
        {
            Rigidbody2D.velocity = Vector2.zero;
            var diff = Player.transform.position - transform.position;
            if (Math.Abs(diff.y) <= RelativeDistanceToPlayerToFire)
            {
                ApplyWeaponForce((diff - new Vector3(0, diff.y)).normalized);
                _fired = true;
                return;
            }

            // Example: diff (3,-4) with a 0.1 threshold is not aligned, so the ball is pushed
            // along (0,-1) to close the vertical gap.
            diff -= new Vector3(diff.x, 0);
            diff = diff.normalized;
            ApplyWeaponForce(diff);
        }

        private void HandleYFire()
        {
            Rigidbody2D.velocity = Vector2.zero;
            var diff = Player.transform.position - transform.position;
            if (Math.Abs(diff.x) <= RelativeDistanceToPlayerToFire)
            {
                ApplyWeaponForce((diff - new Vector3(diff.x, 0)).normalized);
                _fired = true;
                return;
            }

            diff -= new Vector3(0, diff.y);
            diff = diff.normalized;
            ApplyWeaponForce(diff);
        }

        protected override void ReadyToFire()
        {
            ApplyWeaponForce(GetRandomUpOrDown());
        }
    }
}
