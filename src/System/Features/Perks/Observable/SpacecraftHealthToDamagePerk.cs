/*
 * Adds a damage bonus of _damagePercentage, scaled by ActiveCount, while health is below MaxHealth
 * times the threshold, and removes it at or above. With 0.3 of 100, the bonus holds below 30
 * health. Nothing is applied at Activate; the first check waits for a property change on the
 * source.
 */
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Features.Perks.Observable
{
    public class SpacecraftHealthToDamagePerk : SpacecraftHealthAwareLowerPerk<Spacecraft, SpacecraftObservableFeatureConfig>
    {
        private readonly float _damagePercentage;

        protected SpacecraftHealthToDamagePerk(
            PerkAvailabilityConfiguration perkAvailabilityConfiguration,
            float healthPercentage,
            float damagePercentage
            ) : base(perkAvailabilityConfiguration, healthPercentage)
        {
            _damagePercentage = damagePercentage;
        }

        protected override void Apply()
        {
            PerkHelpers.IncreaseDamage(Target, _damagePercentage, ActiveCount);
        }

        protected override void UnApply()
        {
            PerkHelpers.DecreaseDamage(Target, _damagePercentage, ActiveCount);
        }
    }
}
