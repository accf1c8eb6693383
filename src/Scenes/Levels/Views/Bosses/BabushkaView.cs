/*
 * View for one babushka shell. Awake collects the Top, Bottom and Explosion children plus the
 * sprite renderers of both halves and of every Children object, so a hit blinks all of them.
 * Update accumulates time while the spacecraft is invincible and clears invincibility at half a
 * second. Eject shows the explosion, plays the babushka's explosion sound, detaches the two
 * halves, launches them with physics and destroys the Children.
 */
using System.Collections.Generic;
using Assets.Scripts.Scenes.Levels.Models.Bosses.Babushkas;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Bosses
{
    public class BabushkaView : SpacecraftView, IEjectableView
    {
        private GameObject _top;
        private GameObject _bottom;
        private GameObject _explosion;
        public List<GameObject> Children;
        private List<SpriteRenderer> _renderers;
        private float _time;
        private float _invencibilityDuration = 0.5f;

        protected override void Awake()
        {
            base.Awake();
            _top = transform.Find("Top").gameObject;
            _bottom = transform.Find("Bottom").gameObject;
            _explosion = transform.Find("Explosion").gameObject;
            // The list starts with the two halves' renderers and then grows with each child's.
            _renderers = new List<SpriteRenderer>
            {
                _top.GetComponent<SpriteRenderer>(),
                _bottom.GetComponent<SpriteRenderer>()
            };
            // Children must already be assigned when Awake runs.
            foreach (var child in Children)
            {
                _renderers.Add(child.GetComponent<SpriteRenderer>());
                _renderers.AddRange(child.GetComponentsInChildren<SpriteRenderer>());
            }
        }

        protected override void Update()
        {
            if (Spacecraft.IsInvincible)
            {
                // _time only accumulates while invincible and is never reset here.
                _time += Time.deltaTime;
                if (_time >= _invencibilityDuration)
                {
                    Spacecraft.IsInvincible = false;
                }
            }
            base.Update();
        }

        public void Eject()
        {
            _explosion.SetActive(true);
            AudioService.PlayExplosion(((Babushka)Spacecraft).ExplosionType);
            EjectPart(_top, _top.transform.up);
            EjectPart(_bottom, -_bottom.transform.up);
            foreach (var child in Children)
            {
                Destroy(child);
            }
        }

        private void EjectPart(GameObject part, Vector2 direction)
        {
            // Reparenting to this object's parent means the half no longer follows this object's
            // movement.
            part.transform.parent = transform.parent;
            // The Rigidbody2D is added only at ejection, so the halves have no physics body before
            // then.
            var body = part.AddComponent<Rigidbody2D>();
            body.angularDrag = 0.1f;
            // The top half is pushed along its own up direction and the bottom half along the
            // opposite direction, each with a force of 300.
            body.AddForce(direction * 300f);
            body.AddTorque(50f);
        }

        /// <summary>
        /// Starts one HitBlinking coroutine per collected renderer so every part flashes together;
        /// the damage value is not used.
        /// </summary>
        public override void StartHitBlinking(float damage)
        {
            foreach (var spriteRenderer in _renderers)
            {
                StartCoroutine(HitBlinking(spriteRenderer));
                Hit = true;
            }
        }
    }
}
