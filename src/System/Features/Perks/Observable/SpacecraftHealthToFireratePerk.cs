/*
 * Adds a fire-rate bonus of _fireRatePercentage, scaled by ActiveCount, while health is below
 * MaxHealth times the threshold, and removes it at or above. With 0.5 of 200, the bonus holds
 * below 100 health. Nothing is applied at Activate; the first check waits for a property change on
 * the source.
 */
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Features.Perks.Observable
{
    public class SpacecraftHealthToFireratePerk : SpacecraftHealthAwareLowerPerk<Spacecraft, SpacecraftObservableFeatureConfig>
    {
        private readonly float _fireRatePercentage;

        protected SpacecraftHealthToFireratePerk(
            PerkAvailabilityConfiguration perkAvailabilityConfiguration,
            float healthPercentage,
            float fireRatePercentage
            ) : base(perkAvailabilityConfiguration, healthPercentage)
        {
            _fireRatePercentage = fireRatePercentage;
        }

        protected override void Apply()
        {
            PerkHelpers.IncreaseFirerate(Target, _fireRatePercentage, ActiveCount);
        }

        protected override void UnApply()
        {
            PerkHelpers.DecreaseFirerate(Target, _fireRatePercentage, ActiveCount);
        }
    }
}
