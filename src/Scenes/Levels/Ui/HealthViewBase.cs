/*
 * Shared logic for health bars that track one or more spacecraft. It keeps a per-craft health
 * table and binds to each craft's Health, so every change flows through SetCurrentHealth. The bar
 * is sized in pixels per health point. Max health is the sum of every tracked craft's max health.
 * The pixel scale is either derived from the bar's base width (Constant) or fixed by the subclass
 * (Variable). Subclasses supply the mode, the low-health threshold and the effect hooks for
 * damage, low health and depletion.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Models.Spacecraft;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Ui
{
    public abstract class HealthViewBase : ViewBase
    {
        protected enum PixelsPerHealthMode
        {
            Constant,
            Variable,
        }

        protected abstract PixelsPerHealthMode PPHMode { get; }
        protected virtual float PPHValue { get { return 1; } }

        protected abstract float CriticalHealthThreshold { get; }

        public GameObject HealthBar;
        private RectTransform HealthBarRectTransform;
        protected Rect HealthBarBaseSize;

        protected float PixelsPerHealth;
        protected float MaxHealth;

        /// <summary>
        /// Recomputed on every read by summing the table, so it changes the moment an entry is
        /// written.
        /// </summary>
        protected float _currentTotalHealth { get { return CurrentHealths.Sum(x => x.Value); } }
        private Dictionary<Spacecraft, float> CurrentHealths { get; set; }

        protected float GetCurrentHealth(Spacecraft spacecraft)
        {
            return CurrentHealths[spacecraft];
        }

        protected Dictionary<Spacecraft, float> GetCurrentHealths()
        {
            return CurrentHealths;
        }

        protected void SetCurrentHealth(Spacecraft spacecraft, float value, bool enableFx = true)
        {
            // The bar is resized to the projected total before the entry is written, so
            // UpdateHealthBar can compare new against old. With crafts at 40 and 100, setting the
            // first to 30 gives a diff of -10: the bar is drawn for 130 while the total still
            // reads 140.
            var diff = value - CurrentHealths[spacecraft];
            UpdateHealthBar(_currentTotalHealth + diff, enableFx);
            CurrentHealths[spacecraft] = value;
            // Ratio of the summed current health to the summed max health. For example, 15 of 100
            // gives 0.15, which is at or below a 0.2 threshold, so the low-health effect turns on
            // with 0.15.
            var f = _currentTotalHealth / MaxHealth;

            if (f <= CriticalHealthThreshold)
            {
                CriticallyLowHealthFx(true, f);
            }
            else
            {
                CriticallyLowHealthFx(false);
            }

            // Fires on every update while the total is at or below zero, not just once.
            if (_currentTotalHealth <= 0)
            {
                OnHealthDepleted();
            }
        }

        protected abstract void DecreaseHealthBarFx(bool isIncreasing);
        protected abstract void CriticallyLowHealthFx(bool enable, float healthPercentage = 1f);

        protected override void Awake()
        {
            HealthBarRectTransform = HealthBar.GetComponent<RectTransform>();
            // Captured once, before any resizing. It serves as the fixed height and, in Constant
            // mode, as the reference width.
            HealthBarBaseSize = HealthBarRectTransform.rect;

            CurrentHealths = new Dictionary<Spacecraft, float>();
            base.Awake();
        }

        public void Initialize(Spacecraft spacecraft)
        {
            InitializeHealth(spacecraft);
            InitializeText(spacecraft.DisplayName);
        }

        public void Initialize(IEnumerable<Spacecraft> spacecrafts)
        {
            foreach (var spacecraft in spacecrafts)
            {
                Initialize(spacecraft);
            }
        }

        protected virtual void InitializeHealth(Spacecraft spacecraft)
        {
            // Add throws if the same craft is initialised twice.
            CurrentHealths.Add(spacecraft, spacecraft.Health);

            // Later Health changes call SetCurrentHealth with effects enabled.
            Binder.Bind<Spacecraft>(spacecraft, "Health", (s) =>
            {
                SetCurrentHealth(s, s.Health, true);
            });

            // Max health accumulates across crafts and the scale is recomputed, so in Constant
            // mode each added craft shrinks the width per point.
            MaxHealth += spacecraft.MaxHealth.Value;
            UpdatePPH();
            // Setting the value already held gives a diff of 0, so the bar and effects don't
            // change, but the low-health and depletion checks still run. The bar is then sized
            // explicitly.
            SetCurrentHealth(spacecraft, spacecraft.Health, false);
            ResizeHealthBarToHealth(_currentTotalHealth);
        }

        protected virtual void OnHealthDepleted() { }
        public virtual void InitializeText(string name) { }

        protected virtual void UpdateHealthBar(float health, bool enableFx)
        {
            if (health == _currentTotalHealth)
            {
                return;
            }

            DecreaseHealthBar(health);

            if (enableFx)
            {
                // Also called for increases, with true, so subclasses decide whether to react.
                DecreaseHealthBarFx(health > _currentTotalHealth);
            }
        }

        protected void DecreaseHealthBar(float health)
        {
            ResizeHealthBarToHealth(health);
        }

        protected void ResizeHealthBarToHealth(float health)
        {
            // Width is pixels per health times health: 0.5 px per point at 60 health gives 30 px.
            // Height stays at the base height.
            HealthBarRectTransform.sizeDelta = new Vector2(PixelsPerHealth * health, HealthBarBaseSize.height);
        }

        private void UpdatePPH()
        {
            switch (PPHMode)
            {
                case PixelsPerHealthMode.Constant:
                    // A 300 px bar and 600 total max health give 0.5 px per point, so full health
                    // fills the base width.
                    PixelsPerHealth = HealthBarBaseSize.width / MaxHealth;
                    break;
                case PixelsPerHealthMode.Variable:
                    // Uses the subclass's fixed value, 1 px per point by default, so bar length
                    // follows max health.
                    PixelsPerHealth = PPHValue;
                    break;
            }
        }
    }
}
