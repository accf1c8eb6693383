/*
 * Abstract cannon projectile that grows in from zero scale, stays at a fixed offset from its
 * creator while growing, and fires only once fully grown. Subclasses supply ReadyToFire, called
 * once when the x scale reaches 1, and DoFixedUpdate, called on every physics step after that.
 */
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    public abstract class BallViewBase : CannonView
    {
        protected bool Initialized;
        protected Vector3 DirUp;
        protected Vector3 DirDown;

        protected abstract void DoFixedUpdate();
        protected abstract void ReadyToFire();

        private Vector3 _posOffset = Vector3.zero;

        public override void SetParameters(System.Models.Weapons.Projectile projectile)
        {
            // Skips the impulse in the base SetParameters and sets up only range-based
            // destruction. Firing waits for ReadyToFire.
            SetupRange(projectile);
        }

        protected override void Start()
        {
            base.Start();
            // Each diagonal leans off up by the right vector divided by a random 1 to 4, which
            // gives a lean between 0.25 and 1 unit.
            DirUp = transform.up - transform.right / RandomHelpers.Range(1f, 4f);
            DirDown = transform.up + transform.right / RandomHelpers.Range(1f, 4f);
            var scaleAtStart = gameObject.AddComponent<ScaleAtStartBehaviour>();
            scaleAtStart.ScaleTime = .5f;
            scaleAtStart.StartScale = 0;
            // The ball starts invisible, and ScaleAtStartBehaviour grows it over 0.5 s.
            transform.localScale = new Vector3();

            if (Information != null && Information.CreatedBy != null)
            {
                // The offset from the creator is recorded so the ball can move with it while
                // growing.
                _posOffset = transform.position - Information.CreatedBy.transform.position;
            }
        }

        protected Vector3 GetRandomUpOrDown()
        {
            return RandomHelpers.GetRandomBool() ? DirUp : DirDown;
        }

        public override void MarkAsDestroyed()
        {
            Destroy(gameObject);
        }
        protected void ApplyWeaponForce(Vector3 dir)
        {
            Vector3 finalForce = Weapon.Projectile.Speed * dir;

            Rigidbody2D.AddForce(finalForce, ForceMode2D.Impulse);
        }

        private void FixedUpdate()
        {
            if (Initialized)
            {
                DoFixedUpdate();
                return;
            }

            // Firing starts once the x scale equals 1, and Initialized keeps ReadyToFire to a
            // single call.
            if (transform.localScale.x == 1)
            {
                Initialized = true;
                ReadyToFire();
                return;
            }

            // A zero offset means no creator was recorded (or the ball spawned exactly on it), so
            // the ball is not pinned.
            if (_posOffset == Vector3.zero)
            {
                return;
            }

            // If the creator is destroyed while the ball is still growing, the ball is destroyed
            // as well.
            if (!Information.CreatedBy)
            {
                MarkAsDestroyed();
                return;
            }

            // Velocity is cleared so physics does not carry the ball away from its creator before
            // it fires.
            transform.position = Information.CreatedBy.transform.position + _posOffset;
            Rigidbody2D.velocity = Vector2.zero;
        }
    }
}
