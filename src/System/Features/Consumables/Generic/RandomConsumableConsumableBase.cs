/*
 * Activates a random consumable chosen by ConsumableController, passing the excluded types. This
 * consumable then stays locked for that consumable's activation time.
 */
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models.Weapons;
using System;
using System.Collections.Generic;

namespace Assets.Scripts.System.Features.Consumables.Generic
{
    public class RandomConsumableConsumableBase : DisableWhileActiveConsumable<SpacecraftFeatureConfig>
    {
        private readonly List<Type> _exceptionTypes;

        protected RandomConsumableConsumableBase(List<Type> exceptionTypes)
        {
            _exceptionTypes = exceptionTypes;
        }

        [Inject]
        public ConsumableController ConsumableController { get; set; }

        public override void Activate()
        {
            base.Activate();

            // The stored exception types are passed as an array on every activation.
            var consumable = ConsumableController.GetRandomConsumable(_exceptionTypes.ToArray());
            consumable.Activate();
            // Read after the chosen consumable has activated, then used for this consumable's own
            // deactivation timer.
            ActivationTime = consumable.ActivationTime;
            StartDeactivateTimer();
        }
    }
}
