/*
 * Calls Apply on every property change of the observed source, whatever the property, and marks
 * the perk active. There is no condition and no undo step, so an Apply that adds to a stat rather
 * than setting it would add again on each change.
 */
using System;
using Assets.Scripts.System.Features.Configs;

namespace Assets.Scripts.System.Features.Perks.Observable
{
    public abstract class SpacecraftHealthAwarePerkBase<T, TargetType> : SpacecraftObservablePerk<T, TargetType>
        where T : class
        where TargetType : ObservableFeatureConfig
    {
        protected SpacecraftHealthAwarePerkBase(PerkAvailabilityConfiguration perkAvailabilityConfiguration) : base(perkAvailabilityConfiguration)
        {

        }

        public override Type ConfigType => typeof(TargetType);

        protected override void SourceChanged(string propertyName)
        {
            Apply();
            IsActive = true;
        }

        protected abstract void Apply();
    }
}
