/*
 * Grants damage, speed and fire-rate bonuses while the spacecraft is at full health. The threshold
 * fraction passed to the base is 1, so the bonuses are added once health reaches MaxHealth and
 * removed once it drops below. _lastActiveCount records the count the current bonuses were added
 * with, or 0 when none are applied.
 */
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models.Spacecraft;
using UnityEngine;

namespace Assets.Scripts.System.Features.Perks.Observable
{
    public class SpacecraftDamageSpeedFireRateWhenFullHealthPerkBase : SpacecraftHealthAwareHigherPerk<Spacecraft, SpacecraftObservableFeatureConfig>
    {
        private readonly float _speedMultiplier;
        private readonly float _fireRateMultiplier;
        private readonly float _damageMultiplier;

        private int _lastActiveCount;

        protected SpacecraftDamageSpeedFireRateWhenFullHealthPerkBase(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float damageMultiplier, float speedMultiplier, float fireRateMultiplier)
            : base(perkAvailabilityConfiguration, 1)
        {
            _damageMultiplier = damageMultiplier;
            _speedMultiplier = speedMultiplier;
            _fireRateMultiplier = fireRateMultiplier;
        }

        protected override void Apply()
        {
            // A bonus that is still recorded, for example after Activate ran again and reset
            // IsActive without UnApply, is removed first at the count it was added with. If it was
            // added with 1 and 2 copies are now active, UnApply runs with 1 and the new bonus with
            // 2; ActiveCount is then restored.
            if (_lastActiveCount != 0)
            {
                var activeCount = ActiveCount;
                ActiveCount = _lastActiveCount;
                UnApply();
                ActiveCount = activeCount;
            }

            PerkHelpers.IncreaseDamage(Target, (_damageMultiplier), ActiveCount);
            PerkHelpers.IncreaseSpeed(Target, (_speedMultiplier), ActiveCount);
            PerkHelpers.IncreaseFirerate(Target, (_fireRateMultiplier), ActiveCount);

            _lastActiveCount = ActiveCount;
        }

        protected override void UnApply()
        {
            PerkHelpers.DecreaseDamage(Target, (_damageMultiplier), ActiveCount);
            PerkHelpers.DecreaseSpeed(Target, (_speedMultiplier), ActiveCount);
            PerkHelpers.DecreaseFirerate(Target, (_fireRateMultiplier), ActiveCount);

            _lastActiveCount = 0;
        }

        public override void Deactivate()
        {
            base.Deactivate();
            // Cleared after base.Deactivate, which calls UnApply only when IsActive, so no stale
            // count reaches the next Apply.
            _lastActiveCount = 0;
        }
    }
}
