/*
 * Base for projectile views: finds the sprite renderer, recolors it with the weapon's player or
 * enemy color when it becomes visible, and every half second calls the virtual MarkAsDestroyed if
 * it has left the screen; that destroys by default, and subclasses can pool instead. FadeToZero
 * fades the sprite out as a coroutine.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.Unity.Helpers;
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    public abstract class ProjectileView : ViewBase
    {
        public bool DoNotPool;
        public bool IgnoreColorChange;
        /// <summary>
        /// Enemy status comes from the EnemyProjectiles layer, not the tag.
        /// </summary>
        private bool IsEnemy => gameObject.layer == LayerMask.NameToLayer("EnemyProjectiles");
        public string EffectsData { get; set; }
        protected SpriteRenderer ProjRenderer;
        public Color EnemyOverlayColor = new Color32(255,255,255,255);
        public Color OriginalColor = new Color32(255,255,255,255);
        private float _time;
        private const float _checkScreenPeriod = 0.5f;
        private float _startTime;

        protected override void Start()
        {
            base.Start();
            ProjRenderer = GetComponent<SpriteRenderer>();
            if (ProjRenderer == null && gameObject.transform.childCount > 0)
            {
                // With no renderer on the root, exactly one child renderer must exist, since
                // Single throws on none or several; with no children ProjRenderer stays null.
                ProjRenderer = GetComponentsInChildren<SpriteRenderer>().Single();
            }

            _startTime = Time.time;
        }

        public virtual void OnBecameVisible()
        {
            if (Weapon == null)
                return;

            if (Weapon.PlayerColor != null)
            {
                ProjRenderer.color = (Color)(IsEnemy ? Weapon.EnemyColor : Weapon.PlayerColor);
            }
        }

        public virtual void MarkAsDestroyed()
        {
            Destroy(gameObject);
        }

        protected virtual Type GetTypeForPool()
        {
            return GetType();
        }

        private void Update()
        {
            if (!gameObject)
                return;

            // _time is checked before it grows, so a check runs on the first frame where
            // accumulated time has reached 0.5 s.
            if (_time >= _checkScreenPeriod)
            {
                _time = 0;
                RareUpdate();
            }

            _time += Time.deltaTime;
        }

        private void RareUpdate()
        {
            if (GameObjectHelpers.IsOffScreen(gameObject, 1.5f))
            {
                MarkAsDestroyed();
                return;
            }
        }

        protected IEnumerator FadeToZero(float duration)
        {
            var startTime = Time.time;
            var startColor = ProjRenderer.color;
            var endColor = startColor;
            endColor.a = 0;

            // Alpha falls linearly: with duration 2, one second in the color is halfway to
            // transparent; the last line snaps to exactly zero, which is all that happens when
            // duration is 0.
            while (Time.time < startTime + duration)
            {
                ProjRenderer.color = Color.Lerp(startColor, endColor, (Time.time - startTime) / duration);
                yield return null;
            }

            ProjRenderer.color = endColor;
        }

        public Weapon Weapon { get; set; }
        public ProjectileInformation Information { get; set; }
        public SpacecraftView Player { get; set; }
    }
}
