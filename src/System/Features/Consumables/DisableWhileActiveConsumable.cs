/*
 * Locks a consumable until it ends: Activate clears CanActivate, Deactivate restores it, and
 * StartDeactivateTimer schedules Deactivate after ActivationTime.
 */
using Assets.Scripts.System.Features.Configs;
using UnityEngine;

namespace Assets.Scripts.System.Features.Consumables
{
    public class DisableWhileActiveConsumable<T> : ConsumableBase<T> where T : FeatureConfig
    {
        public DisableWhileActiveConsumable()
        {
            IsActive = false;
        }

        public override void Activate()
        {
            CanActivate = false;
            IsActive = true;
        }

        public override void Deactivate()
        {
            base.Deactivate();
            CanActivate = true;
        }

        protected void StartDeactivateTimer()
        {
            // The delay is ActivationTime times the current time scale, so 5 at a scale of 0.5
            // gives 2.5.
            CallAfter(Deactivate, ActivationTime * Time.timeScale);
        }
    }
}
