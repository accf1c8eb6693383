/*
 * Changes the time scale on each lucky hit. A roll either slows time or does the opposite and
 * speeds it up; the other change is scheduled to follow after a scaled duration. _isBuggy records
 * which direction is in effect so that Deactivate can undo it.
 */
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class TimeScaleSlowdownBuggyOnHitPerk : TimeScaleMultiplierOnHitPerkBase
    {
        /// <summary>
        /// True after the speed-up branch ran, false after a slowdown.
        /// </summary>
        private bool _isBuggy;
        
        public TimeScaleSlowdownBuggyOnHitPerk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 0,
            }, 0.1f,
            2f, 0.3f)
        {
            Rarity = FeatureRarity.Common;
            _isBuggy = false;
            IsActive = false;
            MaxActiveCount = 3;
            CanBeUsedOnEndless = false;
        }

        protected override void OnPlayerHitByProjectileWasLucky(ProjectileCollisionEventArgs e)
        {
            usedCount += 1;
            // The chance grows with copies; for example, a BaseProbability of 0.1 with three
            // copies slows time on rolls up to 0.3.
            if (RandomHelpers.Range(0f, 1f) <= BaseProbability * ActiveCount)
            {
                _isBuggy = false;
                SlowDown(false);
                // Time.timeScale is read after SlowDown(false) has run. Three copies give a factor
                // of 1 + 2*0.5 = 2.
                float duration = Duration * Time.timeScale * (1f + (ActiveCount - 1) * 0.5f);
                this.CallAfter<bool>(SpeedUp, duration, true);
            }
            else
            {
                _isBuggy = true;
                SpeedUp(false);
                this.CallAfter<bool>(SlowDown, Duration * Time.timeScale * (1f + (ActiveCount -1) * 0.5f), true);
            }
        }

        public override void Deactivate()
        {
            if (!IsActive)
            {
                return;
            }

            // Applies whichever change was scheduled to follow, chosen by _isBuggy, then resets
            // and lets the base deactivate.
            if (_isBuggy)
            {
                SlowDown(false);
            }
            else
            {
                SpeedUp(false);
            }

            Reset();
            base.Deactivate();
        }
    }
}
