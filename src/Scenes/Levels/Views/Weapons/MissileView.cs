/*
 * Homing missile. SetParameters launches it at a fifth of its speed and records turn rate, speed
 * and lifetime; each physics step it turns toward the radar's target at up to _maxTorque degrees
 * per second, thrusts along its nose, aligns the sprite with its velocity, and is removed once
 * past its lifetime and off-screen. Reading Radar can swap its own radar for a compatible shared
 * one.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Factories.Configurators;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    public class MissileView : SimpleProjectileView
    {
        private float _initialSpeedFraction = 0.2f;
        protected bool IsActivated = true;
        public List<RadarShareInfo> Radars { get; set; }
        public RadarView SharedRadar { private get; set; }
        public RadarView Radar
        {
            // Once Radars is non-empty, the first result of GetRadar, possibly the missile's own
            // radar, is cached in SharedRadar and returned from then on.
            private get
            {
                if (SharedRadar) return SharedRadar;

                if (Radars != null && Radars.Count != 0)
                {
                    var sharedRadar = GetRadar();
                    if (sharedRadar)
                    {
                        SharedRadar = sharedRadar;
                        return sharedRadar;
                    }
                }

                return _radar;
            }
            set
            {
                _radar = value;
            }
        }

        private RadarView GetRadar()
        {
            // Destroyed entries are removed, with i stepped back so the next one isn't skipped.
            // The first compatible entry other than the own radar for which CloseTo or
            // RotationBetween holds wins; otherwise the own radar is enabled and returned. Needs
            // _radar set.
            for (var i = 0; i < Radars.Count; i++)
            {
                var radarInfo = Radars[i];
                if (!radarInfo.Radar)
                {
                    Radars.RemoveAt(i);
                    i--;
                    continue;
                }

                if (!radarInfo.IsCompatible(_radar.Radar))
                    continue;

                if (_radar == radarInfo.Radar)
                    continue;

                if (radarInfo.CloseTo(gameObject.transform) || radarInfo.RotationBetween(gameObject.transform))
                {
                    return radarInfo.Radar;
                }
            }

            _radar.Enabled = true;
            return _radar;
        }

        protected override void Start()
        {
            base.Start();
            SpriteGameObject = GetComponentsInChildren<SpriteRenderer>().First(s => s.enabled).gameObject;
        }

        private void FixedUpdate()
        {
            if (!IsActivated)
            {
                return;
            }

            Rotate(GetDirection());

            // Thrust is mass times the acceleration PhysicsHelpers reports for _maxSpeed under the
            // body's drag, clamped to 0.._maxSpeed.
            var reqT = Mathf.Clamp(Rigidbody2D.mass * PhysicsHelpers.GetRequiredAcceleraton(_maxSpeed, Rigidbody2D.drag), 0, _maxSpeed);
            Rigidbody2D.AddForce((reqT - _previousForce) * transform.up, ForceMode2D.Force);

            RotateSprite();

            if (Radar && _wigglingBehaviour != null && Radar.Target && _wigglingBehaviour.enabled)
            {
                _wigglingBehaviour.enabled = false;
            }

            // _mtime grows after this check, so removal happens on the first step past the
            // lifetime where IsOffScreen with margin 1.5 holds.
            if (_mtime > _lifetime && GameObjectHelpers.IsOffScreen(gameObject, 1.5f))
            {
                MarkAsDestroyed();
            }

            _mtime += Time.fixedDeltaTime;
        }

        protected virtual void RotateSprite()
        {
            var rot = Rigidbody2D.velocity;
            var angle = Mathf.Atan2(rot.y, rot.x) * Mathf.Rad2Deg;
            SpriteGameObject.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward) * Quaternion.Euler(0f, 0f, -90);
        }

        private Vector2 GetDirection()
        {
            // Within its lifetime the missile steers at a target if one exists, else re-enables a
            // disabled radar; past its lifetime it flies straight.
            if (Radar)
            {
                if (Radar.Target && _mtime < _lifetime)
                {
                    return Radar.Target.transform.position - transform.position;
                }

                if (!Radar.Target && _mtime < _lifetime && !Radar.Enabled)
                {
                    Radar.Enabled = true;
                }

            }
            return transform.up;
        }

        private void Rotate(Vector2 targetDirection)
        {
            var r = Quaternion.FromToRotation(transform.up, targetDirection);
            // RotateTowards caps the turn: _maxTorque 180 with a 0.02 s step allows 3.6 degrees.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, transform.rotation * r, _maxTorque * Time.fixedDeltaTime);
        }

        private float _maxSpeed;
        private float _maxTorque;

        private float _lifetime;
        private float _mtime;

        private float _initialSpeed;

        private WigglingBehaviour _wigglingBehaviour;

        private float _previousForce;
        private const float PreviousForceGain = 0.1f;

        protected GameObject SpriteGameObject;

        private RadarView _radar;

        public virtual void SetParameters(Projectile projectile)
        {
            _maxTorque = projectile.MaxTorque;

            _maxSpeed = projectile.Speed;

            _mtime = 0;

            _lifetime = projectile.Lifetime;

            _initialSpeed = _initialSpeedFraction * projectile.Speed;

            // Example: Speed 10 starts the missile at 2 units per second.
            Rigidbody2D.velocity = transform.up * _initialSpeed;

            _wigglingBehaviour = GetComponent<WigglingBehaviour>();

            if (projectile.Range != 0)
            {
                // This is the square root of 2d/a with Speed as a: Range 20 and Speed 10 give 2
                // seconds.
                StartCoroutine(DestroyAfter(Mathf.Sqrt(2 * projectile.Range / projectile.Speed)));
            }
        }
    }
}
