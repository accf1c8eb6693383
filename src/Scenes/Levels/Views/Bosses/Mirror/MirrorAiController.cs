/*
 * Steers the mirror boss away from incoming projectiles and makes it dash when one comes close.
 * Detector triggers call ProjectileDetected, which tracks the nearest projectile heading at the
 * mirror and may start a dash. FixedUpdate then moves the shared path waypoint sideways from the
 * shot, or back to a resting column when no projectile is tracked. Init must run first, because
 * every physics step uses the path, pathing module, rigidbody and trail it sets up.
 */
namespace Assets.Scripts.Scenes.Levels.Views.Bosses.Mirror
{
    using Assets.Scripts.IOToolkit.Views;
    using Assets.Scripts.System.Behaviours.Pathing;
    using Assets.Scripts.System.Pathing;
    using Assets.Scripts.System.Services;
    using Assets.Scripts.Unity.Helpers;
    using Assets.Scripts.Unity.Services;

    using UnityEngine;

    public class MirrorAiController : ViewBase
    {
        public MirrorView Mirror;
        private EnemyPathingNavigationModule _pathModule;
        private MirrorPath _path;
        public Transform IncomingProjectile;
        /// <summary>
        /// Distance to the tracked projectile on the previous step; a larger current distance means
        /// the projectile has passed.
        /// </summary>
        public float LastDistance;
        public bool IsDashing { get; set; }

        private Rigidbody2D _rigidBody;
        /// <summary>
        /// Waypoint saved when a projectile is dropped; the next dodge is measured against it
        /// instead of the live waypoint.
        /// </summary>
        private Vector2? _lastFleePosition;
        private float _lastProjectileTime;
        private float _dashingTime;
        private TrailRenderer _dashTrail;
        /// <summary>
        /// Dash phases: boosted speed for 0.2 s, then DashRecovery (0.4 s) before the dash ends,
        /// 0.6 s in total.
        /// </summary>
        private float _dashTime = .2f;

        public float DashRecovery = .4f;
        public float DashMultiplier = 3f;
        public float DefaultX = 5f;

        private void FixedUpdate()
        {
            HandleDash();

            // no projectiles found, lets wait for the player
            if (!IncomingProjectile)
            {
                // Rests at x = DefaultX, level with the player, or at y = 0 when there is no
                // player.
                var y = 0f;

                if (Mirror.Player)
                {
                    y = Mirror.Player.transform.position.y;
                }

                _path.Waypoint.Position = new Vector2(DefaultX, y);

                return;
            }

            var distance = GetProjectileDistance();
            // The distance grew, so the projectile is moving away: stop tracking it and remember
            // the current waypoint.
            if (distance > LastDistance)
            {
                LastDistance = -1;
                IncomingProjectile = null;
                _lastFleePosition = _path.Waypoint.Position;
                return;
            }

            var myPosition = transform.position;
            var lastPosition = _path.Waypoint.Position;

            // clear last position if exists
            if (_lastFleePosition != null)
            {
                lastPosition = _lastFleePosition.Value;
                _lastFleePosition = null;
            }

            // Perpendicular to the projectile's heading: an up vector of (1, 0) gives (0, 1),
            // which the scaling below turns into an escape point of (0, 5).
            var positionCandidate = new Vector2(IncomingProjectile.up.y * -1, IncomingProjectile.up.x);

            // Near the top of the world the vertical direction is flipped, so the (0, 1) case
            // becomes (0, -1) and the mirror escapes downward.
            if (myPosition.y > ScreenHelpers.WorldSize.y * .8f)
            {
                positionCandidate = new Vector2(positionCandidate.x, positionCandidate.y * -1);
            }

            var escapePosition = new Vector2(positionCandidate.x * 9, positionCandidate.y * 5);

            // The waypoint moves only if the new spot is farther from the projectile than the
            // previous one.
            if (Vector2.Distance(IncomingProjectile.position, escapePosition) > Vector2.Distance(IncomingProjectile.position, lastPosition))
            {
                _path.Waypoint.Position = escapePosition;
            }

            LastDistance = distance;
        }

        /// <summary>
        /// While dashing, speed is multiplied by DashMultiplier for the first 0.2 s. After that the
        /// layer and trail are reset, and EndDash runs at 0.6 s. On each step the velocity is
        /// scaled by speed and then clamped to that speed.
        /// </summary>
        private void HandleDash()
        {
            var speed = Mirror.Spacecraft.Speed;

            if (IsDashing)
            {
                if (_dashingTime <= _dashTime)
                {
                    speed *= DashMultiplier;
                }
                else if (_dashingTime <= _dashTime + DashRecovery)
                {
                    EndInvencibility();
                }

                if (_dashingTime >= _dashTime + DashRecovery)
                {
                    EndDash();
                }

                _dashingTime += Time.deltaTime;

                _rigidBody.velocity = Vector2.ClampMagnitude(_rigidBody.velocity * speed, speed);
            }
        }

        private bool CanDash()
        {
            return !IsDashing && _dashTime + DashRecovery + _dashingTime < Time.time;
        }

        /// <summary>
        /// Needs Mirror.Player to exist. Points the mirror's path at (2, 2) and has the pathing
        /// module follow _path with a force multiplier of 10.
        /// </summary>
        public void Init()
        {
            base.Start();

            _path = new MirrorPath();

            _path.Player = Mirror.Player.transform;

            _pathModule = Mirror.GetComponent<EnemyPathingNavigationModule>();
            _pathModule.ForceMultiplier = 10;
            _pathModule.Path = _path;
            _pathModule.Spacecraft = Mirror.Player.Spacecraft;

            _path.Waypoint = new Waypoint { Position = new Vector2(2, 2) };

            _rigidBody = GetComponent<Rigidbody2D>();

            _dashTrail = GetComponentInChildren<TrailRenderer>();
        }

        public void ProjectileDetected(bool isInner, Collider2D collider)
        {
            _lastProjectileTime = Time.time;

            // The projectile's course is taken as a 10 unit segment along its up vector, and only
            // projectiles whose segment passes the IsInLineSegment test against the mirror's
            // position are handled.
            var futurePosition = collider.gameObject.transform.position + collider.gameObject.transform.up * 10f;

            var isInLine = VectorHelpers.IsInLineSegment(transform.position, collider.transform.position, futurePosition, 1);

            var projectilePosition = collider.gameObject.transform.position;

            if (isInLine)
            {
                // Only the inner detector can start a dash; the outer one just starts tracking.
                if (isInner && CanDash())
                {
                    Dash();
                }

                // A closer threatening projectile replaces the tracked one and resets
                // LastDistance, so it is not dropped on the next step.
                if (IncomingProjectile == null || Vector2.Distance(projectilePosition, transform.position) < Vector2.Distance(IncomingProjectile.transform.position, transform.position))
                {
                    IncomingProjectile = collider.gameObject.transform;
                    LastDistance = GetProjectileDistance();
                }
            }
        }

        private float GetProjectileDistance()
        {
            return Vector2.Distance(IncomingProjectile.position, transform.position);
        }

        public void ProjectileExit(bool isInner, Collider2D other)
        {
        }

        private void Dash()
        {
            AudioServiceView.Instance.PlayUnique(MiscSound.PlayerDash, null, new UniqueAudioConfig { Volume = 1f, Pitch = .7f });

            IsDashing = true;

            _dashingTime = 0;

            // The EnemyDash layer stays until EndInvencibility restores the Enemies layer.
            gameObject.layer = LayerMask.NameToLayer("EnemyDash");

            _dashTrail.enabled = true;
        }

        private void EndDash()
        {
            IsDashing = false;

            _pathModule.enabled = true;

            EndInvencibility();
        }

        private void EndInvencibility()
        {
            gameObject.layer = LayerMask.NameToLayer("Enemies");

            _dashTrail.enabled = false;
        }

        /// <summary>
        /// Sends the mirror back to its resting column at y = 0.
        /// </summary>
        public void PrepForStage3()
        {
            _path.Waypoint.Position = new Vector2(DefaultX, 0);
        }
    }
}
