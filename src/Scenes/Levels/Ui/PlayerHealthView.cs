/*
 * Player health bar using a fixed scale of pixels per health point, so both the bar and its
 * surrounding container change length with the player's max health. On top of the base logic, it
 * resizes the bar on heals and turns on a healing effect. On damage it turns on a damage effect
 * with a small camera shake. Its low-health effect runs faster as health drops.
 */
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Behaviours.UI;
using Assets.Scripts.System.Models.Spacecraft;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Ui
{
    public class PlayerHealthView : HealthViewBase
    {
        protected override PixelsPerHealthMode PPHMode
        {
            get
            {
                return PixelsPerHealthMode.Variable;
            }
        }

        protected override float CriticalHealthThreshold
        {
            get
            {
                return 0.2f;
            }
        }

        public GameObject HealthContainer;

        private RectTransform _healthContainerRectTransform;
        private Rect _healthContainerBaseSize;

        /// <summary>
        /// Starts at -1, so the first call with any non-negative max health does not match and
        /// always resizes.
        /// </summary>
        private float _currMaxHealth = -1;

        private IShakingBehaviour _mainCameraShakeBehaviour;
        private HealthBarHealingBehaviour _healthBarHealing;
        private HealthBarLowHealthBehaviour _healthBarLowHealth;
        private HealthBarDamageTakenBehaviour _healthBarDamageTaken;

        private Spacecraft _playerSpacecraft;

        protected override void Awake()
        {
            base.Awake();

            _healthContainerRectTransform = HealthContainer.GetComponent<RectTransform>();
            _healthContainerBaseSize = _healthContainerRectTransform.rect;

            _healthBarDamageTaken = GetComponent<HealthBarDamageTakenBehaviour>();
            _healthBarLowHealth = GetComponentInChildren<HealthBarLowHealthBehaviour>();
            _healthBarHealing = GetComponentInChildren<HealthBarHealingBehaviour>();

            _mainCameraShakeBehaviour = CamShakeHelpers.GetShakingBehaviour();
        }

        protected override void InitializeHealth(Spacecraft spacecraft)
        {
            _playerSpacecraft = spacecraft;
            base.InitializeHealth(spacecraft);
            // Both the container and the bar are sized for max health, which replaces the base's
            // sizing to current health.
            ResizeHealthContainerToHealth(MaxHealth);
            ResizeHealthBarToHealth(MaxHealth);

            // Later max-health changes resize only the container; the bar follows on the next
            // health change.
            Binder.Bind<Spacecraft>(spacecraft, "MaxHealth", (s) =>
            {
                ResizeHealthContainerToHealth(s.MaxHealth.Value);
            });
        }

        #region UpdateHealthBar
        protected override void UpdateHealthBar(float health, bool enableFx)
        {
            // Unlike the base, an equal value does not return early here. Any non-decrease resizes
            // the bar and, with effects on, enables the healing effect, so a heal resizes twice to
            // the same width.
            base.UpdateHealthBar(health, enableFx);

            if (health < _currentTotalHealth)
            {
                return;
            }

            IncreaseHealthBar(health);

            if (enableFx)
            {
                IncreaseHealthBarFx();
            }
        }

        private void IncreaseHealthBar(float health)
        {
            ResizeHealthBarToHealth(health);
        }

        private void IncreaseHealthBarFx()
        {
            _healthBarHealing.enabled = true;
        }

        private void ResizeHealthContainerToHealth(float health)
        {
            if (health == _currMaxHealth)
            {
                return;
            }

            Debug.LogFormat("Curr:{0} | Next:{1}", _currMaxHealth, health);

            _currMaxHealth = health;
            // Container width is the bar length for this health plus the fixed margin between the
            // base widths. At 1 px per point with 150 health, a 320 container and a 300 bar give
            // 170.
            _healthContainerRectTransform.sizeDelta = new Vector2(PixelsPerHealth * health + (_healthContainerBaseSize.width - HealthBarBaseSize.width), _healthContainerBaseSize.height);
        }

        #endregion UpdateHealthBar

        protected override void DecreaseHealthBarFx(bool isIncreasing)
        {
            // Heals also reach this hook through the base and are ignored, since the healing
            // effect covers them.
            if (isIncreasing)
            {
                return;
            }

            _healthBarDamageTaken.enabled = true;
            _mainCameraShakeBehaviour.StartShake(CamShakeHelpers.Small);
        }

        protected override void CriticallyLowHealthFx(bool enable, float healthPercentage = 1)
        {
            // Runs on every health update, so the effect is switched on or off each time.
            _healthBarLowHealth.enabled = enable;

            if (enable == false)
            {
                return;
            }

            // Passes the health fraction relative to the threshold: 10% health with a 0.2
            // threshold passes 0.5.
            _healthBarLowHealth.UpdateAnimationSpeed(healthPercentage / CriticalHealthThreshold);
        }
    }
}
