/*
 * Ball that alternates between DirUp and DirDown: ReadyToFire and each later switch stop the ball,
 * push it the other way and wait RandomChangeDirectionWaitTime. After that wait each physics step
 * switches only when RandomHelpers.GetRandomBool returns true, so switches come at irregular times
 * no sooner than the wait.
 */
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    public class LightningBallView : BallViewBase
    {
        private Vector3 _lastDir;
        private float _timeToRandomlyChangeDir;
        public float RandomChangeDirectionWaitTime = 0.8f;

        protected override void Start()
        {
            base.Start();
            _lastDir = GetRandomUpOrDown();
        }

        protected override void DoFixedUpdate()
        {
            if (_timeToRandomlyChangeDir <= Time.time && RandomHelpers.GetRandomBool())
            {
                GoToNextDirection();
            }
        }

        protected override void ReadyToFire()
        {
            GoToNextDirection();
        }

        private void GoToNextDirection()
        {
            Rigidbody2D.velocity = Vector2.zero;
            ApplyWeaponForce(GetNextDirection());
            _timeToRandomlyChangeDir = RandomChangeDirectionWaitTime + Time.time;
        }

        private Vector3 GetNextDirection()
        {
            // Any last direction other than DirDown becomes DirDown.
            var dir = _lastDir == DirDown ? DirUp : DirDown;
            _lastDir = dir;
            return dir;
        }
    }
}
