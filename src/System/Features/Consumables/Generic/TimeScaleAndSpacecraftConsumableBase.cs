using Assets.Scripts.System.Features.Configs;
using UnityEngine;

namespace Assets.Scripts.System.Features.Consumables.Generic
{
    /// <summary>
    /// Multiplies the game's time scale for the duration and puts it back on deactivation.
    /// Subclasses change the player's spacecraft alongside.
    /// </summary>
    public abstract class TimeScaleAndSpacecraftConsumableBase : DisableWhileActiveConsumable<SpacecraftFeatureConfig>
    {
        private readonly float _timeScaleMultiplier;

        protected TimeScaleAndSpacecraftConsumableBase(float duration, float timeScaleMultiplier)
        {
            ActivationTime = duration;
            _timeScaleMultiplier = timeScaleMultiplier;
        }

        /// <summary>
        /// False while this consumable already holds the time scale, so its changes never stack.
        /// </summary>
        protected bool CanIncreaseStats
        {
            get { return !IsActive; }
        }

        public override void Activate()
        {
            base.Activate();
            Time.timeScale *= _timeScaleMultiplier;
            StartDeactivateTimer();
        }

        public override void Deactivate()
        {
            if (IsActive)
            {
                Time.timeScale /= _timeScaleMultiplier;
            }

            base.Deactivate();
        }
    }
}
