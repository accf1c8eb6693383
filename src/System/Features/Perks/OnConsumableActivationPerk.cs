/*
 * Runs the subclass's OnConsumableUse each time the consumable controller raises
 * ConsumableActivated, from Activate until Deactivate removes the handler. IsActive is set to true
 * at construction rather than in Activate.
 */
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Consumables;

namespace Assets.Scripts.System.Features.Perks
{
    public abstract class OnConsumableActivationPerk<T> : PerkBase<T> where T : FeatureConfig
    {
        protected OnConsumableActivationPerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration) : base(perkAvailabilityConfiguration)
        {
            Id = GetType().Name;
            IsActive = true;
        }

        [Inject]
        public ConsumableController ConsumableController { get; set; }

        public override void Activate()
        {
            // Repeated Activate calls without Deactivate keep a single subscription, since any
            // prior one is removed first.
            ConsumableController.ConsumableActivated -= OnConsumableUse;
            ConsumableController.ConsumableActivated += OnConsumableUse;
        }

        public override void Deactivate()
        {
            base.Deactivate();
            // Removing a handler that was never added leaves the event unchanged, so Deactivate
            // without a prior Activate changes nothing here.
            ConsumableController.ConsumableActivated -= OnConsumableUse;
        }

        public abstract void OnConsumableUse(IConsumable consumabl);
    }
}
