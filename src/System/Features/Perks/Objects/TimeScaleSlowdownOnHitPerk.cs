/*
 * Slows time on every lucky hit and schedules SpeedUp after a duration that scales with the number
 * of active copies. Deactivate resets the perk and, if it was active, restores speed before the
 * base deactivates.
 */
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class TimeScaleSlowdownOnHitPerk : TimeScaleMultiplierOnHitPerkBase
    {
        public TimeScaleSlowdownOnHitPerk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 0,
            }, 0.1f,
            2f, 0.4f)
        {
            Rarity = FeatureRarity.Uncommon;
            IsActive = false;
            MaxActiveCount = 3;
            CanBeUsedOnEndless = false;
        }

        protected override void OnPlayerHitByProjectileWasLucky(ProjectileCollisionEventArgs e)
        {
            usedCount += 1;
            SlowDown(false);
            // One copy uses Duration times the current time scale; each extra copy adds half
            // again, so three copies double it.
            this.CallAfter<bool>(SpeedUp, Duration * Time.timeScale *(1f + (ActiveCount-1) * 0.5f), true);
        }

        public override void Deactivate()
        {
            // Reset runs before the IsActive check, so it happens even when the perk is inactive.
            // The buggy variant resets only after that check.
            Reset();
            
            if (!IsActive)
            {
                return;
            }

            SpeedUp(false);
            base.Deactivate();
        }
    }
}
