using System;
using Assets.Scripts.System.Features.Configs;

namespace Assets.Scripts.System.Features.Perks.Observable
{
    /// <summary>
    /// Applies an effect once when a health condition holds and removes it once when it stops
    /// holding, as IsConditionUnmet tells, or when the perk is deactivated.
    /// </summary>
    public abstract class SpacecraftHealthAwarePerk<T, TargetType> : SpacecraftObservablePerk<T, TargetType>
        where T : class
        where TargetType : ObservableFeatureConfig
    {
        protected readonly float HealthPercentage;

        protected SpacecraftHealthAwarePerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float healthPercentage) : base(perkAvailabilityConfiguration)
        {
            HealthPercentage = healthPercentage;
        }

        public override Type ConfigType => typeof(TargetType);

        protected override void SourceChanged(string propertyName)
        {
            // IsConditionUnmet decides from the current health, whichever property changed.
            if (IsConditionUnmet(propertyName))
            {
                if (IsActive)
                {
                    IsActive = false;
                    UnApply();
                }

                return;
            }

            // IsActive guards against applying the same effect twice.
            if (IsActive)
            {
                return;
            }

            Apply();

            IsActive = true;
        }

        public override void Deactivate()
        {
            // An effect still applied is removed, so the next Activate does not apply it twice.
            if (IsActive)
            {
                UnApply();
            }

            base.Deactivate();
        }

        protected abstract bool IsConditionUnmet(string propertyName);

        protected abstract void Apply();

        protected abstract void UnApply();
    }
}
