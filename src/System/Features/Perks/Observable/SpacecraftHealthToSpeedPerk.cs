/*
 * Adds a speed bonus of _speedPercentage, scaled by ActiveCount, while health is below MaxHealth
 * times the threshold, and removes it at or above. With 0.25 of 80, the bonus holds below 20
 * health. Nothing is applied at Activate; the first check waits for a property change on the
 * source.
 */
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Features.Perks.Observable
{
    public class SpacecraftHealthToSpeedPerk : SpacecraftHealthAwareLowerPerk<Spacecraft, SpacecraftObservableFeatureConfig>
    {
        private readonly float _speedPercentage;

        protected SpacecraftHealthToSpeedPerk(
            PerkAvailabilityConfiguration perkAvailabilityConfiguration,
            float healthPercentage,
            float speedPercentage
            ) : base(perkAvailabilityConfiguration, healthPercentage)
        {
            _speedPercentage = speedPercentage;
        }

        protected override void Apply()
        {
            PerkHelpers.IncreaseSpeed(Target, _speedPercentage, ActiveCount);
        }

        protected override void UnApply()
        {
            PerkHelpers.DecreaseSpeed(Target, _speedPercentage, ActiveCount);
        }
    }
}
