/*
 * Switches off the current enemies' weapons for ActivationTime via PerkHelpers.ToggleEnemyWeapons
 * and switches them back on in Deactivate. Only the base FeatureConfig is needed.
 */
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Models.Spacecraft;
using System.Collections.Generic;

namespace Assets.Scripts.System.Features.Consumables.Generic
{
    public class DeactivateEnemyWeaponsConsumableBase : DisableWhileActiveConsumable<FeatureConfig>
    {
        /// <summary>
        /// The sequence fetched in Activate is kept so that Deactivate toggles the same one; it is
        /// null until Activate runs.
        /// </summary>
        private IEnumerable<Spacecraft> _spacecrafts;

        protected DeactivateEnemyWeaponsConsumableBase(float time)
        {
            ActivationTime = time;
        }

        [Inject]
        public InjectionProxy<WaveController> WaveControllerProxy { get; set; }

        [Inject]
        public SpacecraftMapper SpacecraftMapper { get; set; }

        public override void Activate()
        {
            base.Activate();
            _spacecrafts = WaveControllerProxy.Proxy.GetCurrentSpacecrafts();
            PerkHelpers.ToggleEnemyWeapons(WaveControllerProxy.Proxy, SpacecraftMapper, false, _spacecrafts);
            StartDeactivateTimer();
        }

        public override void Deactivate()
        {
            base.Deactivate();
            PerkHelpers.ToggleEnemyWeapons(WaveControllerProxy.Proxy, SpacecraftMapper, true, _spacecrafts);
        }
    }
}
