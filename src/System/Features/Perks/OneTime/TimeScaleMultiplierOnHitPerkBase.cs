using Assets.Scripts.System.Features.Configs;
using UnityEngine;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
    /// <summary>
    /// A lucky hit on the player changes the time scale for Duration seconds. SlowDown multiplies
    /// it by the multiplier and SpeedUp divides by it, so each undoes the other; passed true, they
    /// only undo a change still in place (the calls a timer makes).
    /// </summary>
    public abstract class TimeScaleMultiplierOnHitPerkBase : StochasticProjectileHitOneTimePerk<SpacecraftFeatureConfig>
    {
        private readonly float _multiplier;

        /// <summary>
        /// Slowdowns in place minus speedups in place.
        /// </summary>
        private int _slowdowns;

        protected int usedCount;

        protected TimeScaleMultiplierOnHitPerkBase(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float baseProbability, float duration, float multiplier)
            : base(perkAvailabilityConfiguration, baseProbability)
        {
            Duration = duration;
            _multiplier = multiplier;
        }

        protected float Duration { get; private set; }

        protected void SlowDown(bool onlyToUndo)
        {
            if (onlyToUndo && _slowdowns >= 0) return;
            Time.timeScale *= _multiplier;
            _slowdowns++;
            IsActive = _slowdowns != 0;
        }

        protected void SpeedUp(bool onlyToUndo)
        {
            if (onlyToUndo && _slowdowns <= 0) return;
            Time.timeScale /= _multiplier;
            _slowdowns--;
            IsActive = _slowdowns != 0;
        }

        protected void Reset()
        {
            usedCount = 0;
        }
    }
}
