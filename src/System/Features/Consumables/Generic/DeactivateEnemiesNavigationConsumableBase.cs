/*
 * Freezes the current enemies for ActivationTime and unfreezes them on deactivation. It passes
 * false and then true to PerkHelpers.FreezeEnemies, with the same sequence of spacecraft both
 * times.
 */
using System.Collections.Generic;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Features.Consumables.Generic
{
    public class DeactivateEnemiesNavigationConsumableBase : DisableWhileActiveConsumable<SpacecraftFeatureConfig>
    {
        /// <summary>
        /// The sequence fetched in Activate is kept so that Deactivate uses the same one; it is
        /// null until Activate runs.
        /// </summary>
        private IEnumerable<Spacecraft> _spacecrafts;

        protected DeactivateEnemiesNavigationConsumableBase(float freezeTime)
        {
            ActivationTime = freezeTime;
        }

        [Inject]
        public InjectionProxy<WaveController> WaveControllerProxy { get; set; }

        [Inject]
        public SpacecraftMapper SpacecraftMapper { get; set; }


        public override void Activate()
        {
            base.Activate();
            _spacecrafts = WaveControllerProxy.Proxy.GetCurrentSpacecrafts();
            PerkHelpers.FreezeEnemies(WaveControllerProxy.Proxy, SpacecraftMapper, _spacecrafts, false);
            StartDeactivateTimer();
        }

        public override void Deactivate()
        {
            base.Deactivate();
            PerkHelpers.FreezeEnemies(WaveControllerProxy.Proxy, SpacecraftMapper, _spacecrafts, true);
        }
    }
}
