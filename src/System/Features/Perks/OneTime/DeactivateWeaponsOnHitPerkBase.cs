/*
 * On a lucky projectile hit on the player, calls ToggleEnemyWeapons with false on the current
 * wave's spacecraft. It calls it again with true on the same list after _time. Entries without an
 * enemy configuration and DesertedDebris ones are left out.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
    public class DeactivateWeaponsOnHitPerkBase : StochasticProjectileHitOneTimePerk<SpacecraftFeatureConfig>
    {
        private IEnumerable<Spacecraft> _spacecrafts;
        private readonly float _time;

        protected DeactivateWeaponsOnHitPerkBase(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float baseProbability, float time)
            : base(perkAvailabilityConfiguration, baseProbability)
        {
            _time = time;
        }

        [Inject]
        public InjectionProxy<WaveController> WaveControllerProxy { get; set; }

        [Inject]
        public SpacecraftMapper SpacecraftMapper { get; set; }

        protected override void OnPlayerHitByProjectileWasLucky(ProjectileCollisionEventArgs e)
        {
            // ToList fixes the list, so the later call toggles the same spacecraft; a newer lucky
            // hit replaces the field before older timers fire.
            _spacecrafts =
                WaveControllerProxy.Proxy.GetCurrentSpacecrafts().Where(s => s.EnemyConfiguration != null &&
                s.EnemyConfiguration.SubModel != EnemySubModel.DesertedDebris).ToList();
            PerkHelpers.ToggleEnemyWeapons(WaveControllerProxy.Proxy, SpacecraftMapper, false, _spacecrafts);

            CallAfter(ReActivateWeapons, _time);
        }

        private void ReActivateWeapons()
        {
            // If the perk is deactivated before the timer runs, the second toggle is skipped.
            if (!IsActive)
            {
                return;
            }

            PerkHelpers.ToggleEnemyWeapons(WaveControllerProxy.Proxy, SpacecraftMapper, true, _spacecrafts);
        }
    }
}
