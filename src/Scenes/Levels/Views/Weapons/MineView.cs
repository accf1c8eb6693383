/*
 * Mine that explodes through a radar or by proximity. With a radar it explodes as soon as the
 * radar has a target; without one, a player within twice the collider radius starts a one-time
 * prep that disables the collider and plays the PrepToExplode animation. Explode re-enables the
 * collider before the shared explosion.
 */
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    public class MineView : CircleExplosionProjectileView
    {
        private bool _isPreping;
        private CircleCollider2D _col;
        private float _distanceToPrep;
        public RadarView Radar { private get; set; }

        protected override void Start()
        {
            base.Start();
            _col = GetComponent<CircleCollider2D>();
            // Radius 0.5 gives a trigger distance of 1.
            _distanceToPrep = _col.radius * 2;
        }

        private void Update()
        {
            if (Radar)
            {
                if (Radar.Target)
                {
                    Explode();
                }
                return;
            }

            if (Player && Vector2.Distance(Player.transform.position, transform.position) <= _distanceToPrep)
            {
                PrepToExplode();
            }
        }

        public override void Explode()
        {
            if (!!_col)
                _col.enabled = true;
            base.Explode();
        }

        public void SetParameters(System.Models.Weapons.Projectile projectile)
        {
            ExplosionRadius = projectile.ExplosionRadius;
        }

        public bool PrepToExplode()
        {
            // Returns true only when a radar makes the mine explode now; calls while already
            // prepping return false and do nothing, which lets Update call this every frame.
            if (_isPreping || !_col)
                return false;
            _isPreping = true;

            if (Radar)
            {
                Explode();
                return true;
            }

            _col.enabled = false;
            GetComponent<Animator>().SetTrigger("PrepToExplode");
            return false;
        }

        public void PrepOrExplode()
        {
            if (Radar)
            {
                Explode();
                return;
            }

            PrepToExplode();
        }
    }
}
