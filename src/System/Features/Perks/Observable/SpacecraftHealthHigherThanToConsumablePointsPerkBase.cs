/*
 * Holds a Multiplier alongside a health threshold. The inherited logic turns IsActive on while
 * health is at or above MaxHealth times the threshold, and off below it. Apply and UnApply here
 * leave the spacecraft unchanged.
 */
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Features.Perks.Observable
{
    public class SpacecraftHealthHigherThanToConsumablePointsPerkBase : SpacecraftHealthAwareHigherPerk<Spacecraft, SpacecraftObservableFeatureConfig>
    {
        public readonly float Multiplier;

        protected SpacecraftHealthHigherThanToConsumablePointsPerkBase(
            PerkAvailabilityConfiguration perkAvailabilityConfiguration,
            float healthPercentage,
            float multiplier) : base(perkAvailabilityConfiguration, healthPercentage)
        {
            Multiplier = multiplier;
        }

        protected override void Apply()
        {
        }

        protected override void UnApply()
        {
        }
    }
}
