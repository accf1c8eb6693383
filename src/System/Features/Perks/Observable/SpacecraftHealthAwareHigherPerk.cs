/*
 * Keeps its effect while the observed spacecraft's health is at or above MaxHealth times the
 * threshold fraction, and removes it below. Activate evaluates at once instead of waiting for a
 * property change.
 */
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Features.Perks.Observable
{
    public abstract class SpacecraftHealthAwareHigherPerk<T, TargetType> : SpacecraftHealthAwarePerk<T, TargetType>
        where T : class
        where TargetType : ObservableFeatureConfig
    {
        protected SpacecraftHealthAwareHigherPerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float healthPercentage) : base(perkAvailabilityConfiguration, healthPercentage)
        {
        }

        public override void Activate()
        {
            base.Activate();

            SourceChanged("Health");
        }

        protected override bool IsConditionUnmet(string propertyName)
        {
            return IsBelowThreshold();
        }

        private bool IsBelowThreshold()
        {
            // At 0.5 with MaxHealth 200, health 99 is below the threshold and 100 is not.
            return Source.Health < (Source.MaxHealth * HealthPercentage);
        }
    }
}
