/*
 * On a lucky projectile hit on the player, calls FreezeEnemies with false on the current wave's
 * spacecraft, then calls it with true on the same list after _freezeTime. Null entries, entries
 * without an enemy configuration, and Debris models are left out.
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
    public class DeactivateEnemiesNavigationOnHitPerkBase : StochasticProjectileHitOneTimePerk<SpacecraftFeatureConfig>
    {
        private readonly float _freezeTime;
        private IEnumerable<Spacecraft> _spacecrafts;

        protected DeactivateEnemiesNavigationOnHitPerkBase(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float baseProbability, float freezeTime)
            : base(perkAvailabilityConfiguration, baseProbability)
        {
            _freezeTime = freezeTime;
        }

        [Inject]
        public InjectionProxy<WaveController> WaveControllerProxy { get; set; }

        [Inject]
        public SpacecraftMapper SpacecraftMapper { get; set; }

        protected override void OnPlayerHitByProjectileWasLucky(ProjectileCollisionEventArgs e)
        {
            // ToList fixes the list, so the later call reaches the same spacecraft even if the
            // wave changes. A newer lucky hit replaces the field, and any callback still pending
            // then uses the newer list.
            _spacecrafts = WaveControllerProxy.Proxy.GetCurrentSpacecrafts().Where(s => s != null && s.EnemyConfiguration != null
                && s.EnemyConfiguration.Model != EnemyModel.Debris).ToList();

            PerkHelpers.FreezeEnemies(WaveControllerProxy.Proxy, SpacecraftMapper, _spacecrafts, false);

            CallAfter(ReActivateWeapons, _freezeTime);
        }

        private void ReActivateWeapons()
        {
            PerkHelpers.FreezeEnemies(WaveControllerProxy.Proxy, SpacecraftMapper, _spacecrafts, true);
        }
    }
}
