/*
 * When a projectile hits the player and the base class's chance roll succeeds, damages every
 * spacecraft of the current wave by _damagePercentage through PerkHelpers. The wave controller
 * comes through an injection proxy. The damage signal, the mapper and this perk's concrete type
 * name are passed along to the helper.
 */
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.Scenes.Levels.Models.Signals;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
    public class DamageAllOnHitPerkBase : StochasticProjectileHitOneTimePerk<SpacecraftFeatureConfig>
    {
        private readonly float _damagePercentage;

        protected DamageAllOnHitPerkBase(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float baseProbability, float damagePercentage)
            : base(perkAvailabilityConfiguration, baseProbability)
        {
            _damagePercentage = damagePercentage;
        }

        [Inject]
        public InjectionProxy<WaveController> WaveControllerProxy { get; set; }

        [Inject]
        public SpacecraftMapper SpacecraftMapper { get; set; }

        [Inject]
        public SpacecraftTookDamageSignal SpacecraftTookDamageSignal { get; set; }

        protected override void OnPlayerHitByProjectileWasLucky(ProjectileCollisionEventArgs e)
        {
            // The list is read at the moment of the hit, so only spacecraft present then are
            // passed on.
            var spacecrafts = WaveControllerProxy.Proxy.GetCurrentSpacecrafts();

            PerkHelpers.TakeDamageToAllEnemies(WaveControllerProxy.Proxy, SpacecraftTookDamageSignal, SpacecraftMapper, spacecrafts, _damagePercentage, GetType().Name);
        }
    }
}
