/*
 * Laser beam drawn from an end child and a stretched body child. Each physics step the reach grows
 * by _speed per second up to _maxDistance; non-destructive weapons draw straight to that reach,
 * others cast three parallel rays along the beam and cut it at the first hit. The ray mask comes
 * from the parent's layer at Start, and enemy-tagged lasers are tinted.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Models.Layers;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.Unity.Helpers;
using Assets.Scripts.Unity.Services;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    public class LaserProjectileView : DamageOverTimeProjectileView
    {
        private float _currentDistance;
        private float _maxDistance = 30F;
        private float _speed = 70;

        protected GameObject EndGameObject;
        protected GameObject BodyGameObject;

        private SpriteRenderer _bodyRenderer;
        private Transform _bodyTransform;

        private float _bodyBoxCollider2dExtentX;

        private int _layerMask;

        private readonly List<string> _layers = new List<string>();

        protected override void Start()
        {
            base.Start();
            EndGameObject = transform.Find("Laser_end").gameObject;
            BodyGameObject = transform.Find("Laser_body").gameObject;
            _bodyRenderer = BodyGameObject.GetComponent<SpriteRenderer>();
            _bodyTransform = BodyGameObject.transform;

            _bodyBoxCollider2dExtentX = BodyGameObject.GetComponent<BoxCollider2D>().size.x / 2;

            UpdateLayers();
            UpdateColor();


            ScaleLaserWithRaycasts();
        }

        private void FixedUpdate()
        {
            // The reach can overshoot for one step: at speed 70 and a 0.02 s step it grows 1.4 per
            // step, so 29.4 becomes 30.8 and is set to 30 on the next step.
            if (_currentDistance < _maxDistance)
            {
                _currentDistance += _speed * Time.fixedDeltaTime;
            }
            else
            {
                _currentDistance = _maxDistance;
            }

            if (Weapon.NonDestructive)
            {
                ScaleLaser(transform.position + (transform.up * _currentDistance));
            }
            else if (EndGameObject != null && BodyGameObject != null)
            {
                ScaleLaserWithRaycasts();
            }
        }

        private void ScaleLaserWithRaycasts()
        {
            // Rays are tried in this order and the first hit decides the length; with no hit the
            // beam takes its full current reach.
            if (FireRaycast(90)) return;
            if (FireRaycast(-90)) return;
            if (FireRaycast(0)) return;

            ScaleLaser(transform.position + (transform.up * _currentDistance));
        }

        private bool FireRaycast(float angle)
        {
            // The ray starts at transform.up scaled by the body half-width and turned by
            // AngleAxis2D(angle), and is cast along the beam over the current reach.
            var offset = QuaternionHelpers.AngleAxis2D(angle) * (transform.up * _bodyBoxCollider2dExtentX);
            var hit = Physics2D.Raycast(transform.position + offset, transform.up, _currentDistance, _layerMask);
            if (hit)
            {
                // Subtracting the offset moves the hit back onto the beam line through this
                // object; the reach is cut to that distance, so it regrows from there at _speed
                // once nothing blocks it.
                var realPos = (hit.point - (Vector2) offset);
                _currentDistance = Vector2.Distance(transform.position, realPos);
                SetEndPosition(realPos);
                SetLenght(hit.point);
            }

            return hit.collider != null;
        }

        private void ScaleLaser(Vector2 point)
        {
            SetEndPosition(point);
            SetLenght(point);
        }

        private void SetEndPosition(Vector2 point)
        {
            if (EndGameObject)
            {
                EndGameObject.transform.position = point;
            }
        }

        private void SetLenght(Vector2 point)
        {
            // Length over sprite height gives the y scale: 6 units with a 2-unit sprite gives
            // scale.y 3. Distance is measured from the body's own position.
            var distance = Vector2.Distance(_bodyTransform.position, point);
            var scale = _bodyTransform.localScale;
            var imageSize = _bodyRenderer.sprite.bounds.size.y;
            scale.y = distance / imageSize;

            _bodyTransform.localScale = scale;
        }

        public void SetParameters(Projectile projectile)
        {
            // Zero Speed or Range keeps the defaults of 70 and 30.
            if (projectile.Speed != 0)
            {
                _speed = projectile.Speed;
            }

            if (projectile.Range != 0)
            {
                _maxDistance = projectile.Range;
            }
        }

        public virtual void Deactivate()
        {
            _currentDistance = 0;
            Destroy(gameObject);
        }

        private void UpdateLayers()
        {
            // Requires a parent; a PlayerDash parent is treated as Player when choosing the layer
            // set.
            var parentLayerName = LayerMask.LayerToName(gameObject.transform.parent.gameObject.layer);
            if (parentLayerName == "PlayerDash")
            {
                parentLayerName = "Player";
            }

            var layers = Composite.LaserRaycast;
            if (parentLayerName == "Player" || parentLayerName == "Drones")
            {
                layers = Composite.LaserPlayerRaycast;
            }

            foreach (var layer in layers)
            {
                // The parent's own layer is left out of the mask.
                if (LayerMask.NameToLayer(layer) != transform.parent.gameObject.layer)
                    _layers.Add(layer);
            }

            _layerMask = LayerMask.GetMask(_layers.ToArray());
        }

        private void UpdateColor()
        {
            // Only Enemy-tagged lasers without IgnoreColorChange get the overlay on the root, body
            // and end sprites.
            if (transform.tag != "Enemy" || IgnoreColorChange)
                return;

            GetComponent<SpriteRenderer>().color = EnemyOverlayColor;
            _bodyRenderer.color = EnemyOverlayColor;
            EndGameObject.GetComponent<SpriteRenderer>().color = EnemyOverlayColor;
        }
    }
}
