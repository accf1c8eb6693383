/*
 * Controls cloaking, stacked invincibility and shield state for a spacecraft, and decides which
 * collider is active. Callers report a shield turning on or off, invincibility activations and
 * deactivations, and cloak changes. Cloaking fades the sprite in a coroutine and only then
 * disables the ship collider. Update checks every 30 s, and if no cloak, shield or consumable is
 * active it clears invincibility and re-enables the ship collider. The consumable setters record
 * objects that hold off that reset.
 */
using Assets.Scripts.Scenes.Components.Elements;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Unity.Helpers;
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.System.Modules.Perk
{
    public class RuntimeFeatureModule : ViewBase
    {
        bool _isCloaked = false;
        SpacecraftView _spacraftViewInstance;
        /// <summary>
        /// Looks up the SpacecraftView on first use and reuses it afterwards.
        /// </summary>
        SpacecraftView SpacraftView => _spacraftViewInstance ?? (_spacraftViewInstance = GetComponent<SpacecraftView>());

        public ShieldView _shield;
        int _invincibilityCount = 0;

        protected override void Start()
        {
            base.Start();
        }

        public void ReportShield(ShieldView v, bool isActive)
        {
            // A deactivation report clears the shield regardless of which shield view is passed
            // in.
            _shield = isActive ? v : null;
            SetColliders();
        }

        bool _lastSetState = true;
        void SetColliders()
        {
            // With a shield active, only the shield collider is toggled, on unless cloaked, and
            // the ship collider is left as it was. Without a shield, the ship collider follows the
            // cloak state, and _lastSetState records what was set.
            if (_shield != null)
            {
                _shield.SetCollider(!_isCloaked);
            }
            else if(_isCloaked)
            {
                _lastSetState = false;
                SpacraftView.SetCollider(false);
                if (_shield != null)
                {
                    _shield.SetCollider(!_isCloaked);
                }

            }
            else
            {
                SpacraftView.SetCollider(true);
                _lastSetState = true;
                if (_shield != null)
                {
                    _shield.SetCollider(true);
                }
            }
        }

        float timeToCheck = 0;
        void Update()
        {
            // timeToCheck starts at 0, so the first check runs on the first frame after time zero,
            // and then every 30 s.
            if (Time.time> timeToCheck)
            {
                timeToCheck = Time.time + 30;
                if (!_isCloaked
                    && _shield == null 
                    && _blackholeCon == null
                    && _shieldCon == null)
                {
                    // The reset runs only if the ship collider was last set on or invincibility
                    // counts remain, and it zeroes the counter.
                    if (_lastSetState || _invincibilityCount != 0)
                    {
                        _invincibilityCount = 0;
                        SpacraftView.Spacecraft.IsInvincible = false;
                        SpacraftView.SetCollider(true);
                    }
                }
            }
        }

        public void SetInvincibility(bool isActive)
        {
            if (isActive)
            {
                // Activations stack. For example, two activations followed by one deactivation
                // leave a count of 1, so the ship stays invincible.
                _invincibilityCount++;
            }
            else
            {
                _invincibilityCount--;
            }
            // Deactivations beyond the number of activations are clamped at 0, rather than leaving
            // a negative count that would need extra activations to cancel.
            _invincibilityCount = global::System.Math.Max(0, _invincibilityCount);

            var sprite = GetComponent<SpriteRenderer>();
            // Becoming invincible while cloaked restores the visible colour. When the count
            // returns to 0 while still cloaked, the fade starts again.
            if (_isCloaked && _invincibilityCount > 0)
            {
                StopCloak(sprite);
            }
            if (_isCloaked && _invincibilityCount == 0)
            {
                StartCoroutine(StartCloaking(sprite));
            }
            SpacraftView.Spacecraft.IsInvincible = _invincibilityCount > 0;
            SetColliders();
        }

        public void SetCloaking(bool isActive)
        {
            var sprite = GetComponent<SpriteRenderer>();
            _isCloaked = isActive;
            // Cloaking fades only when no invincibility is active. Otherwise, or when the cloak
            // turns off, colours are reset and colliders are updated immediately.
            if (_isCloaked && _invincibilityCount == 0)
            {
                StartCoroutine(StartCloaking(sprite));
            }
            else
            {
                StopCloak(sprite);
                SetColliders();
            }
        }

        private void StopCloak(SpriteRenderer sprite)
        {
            SpriteRendererHelpers.ResetColor(sprite);
            if (_spacraftViewInstance)
            {
                _spacraftViewInstance.ResetColor();
            }
        }

        IEnumerator StartCloaking(SpriteRenderer sprite)
        {
            var origColor = sprite.color;
            float alpha = 1;
            // Runs 20 steps of 0.02 each, so alpha ends at 0.6 after roughly 0.3 s. The loop stops
            // early if the cloak is cancelled.
            for (int i = 0; i < 20 && _isCloaked; i++)
            {
                alpha -= 0.02f;
                if (sprite)
                {
                    sprite.color = new Color(alpha * origColor.r, alpha * origColor.g, alpha * origColor.b, alpha);
                }
                yield return new WaitForSeconds(0.015f);
            }
            // Colliders change only after the fade completes and only if the cloak is still on.
            if (_isCloaked)
            {
                SetColliders();
            }
        }

        /// <summary>
        /// Update treats a non-null consumable object as an active feature and skips the reset. A
        /// destroyed Unity object compares equal to null, so destroying it lifts the hold.
        /// </summary>
        GameObject _shieldCon;
        GameObject _blackholeCon;
        public void ShieldConsumable(GameObject shieldGo)
        {
            _shieldCon = shieldGo;
        }
        public void BlackholeConsumable(GameObject blackHole)
        {
            _blackholeCon = blackHole;
        }
    }
}
