using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Features.Perks.Observable
{
    /// <summary>
    /// The effect holds only while health is below HealthPercentage of max health.
    /// </summary>
    public abstract class SpacecraftHealthAwareLowerPerk<T, TargetType> : SpacecraftHealthAwarePerk<T, TargetType>
        where T : class
        where TargetType : ObservableFeatureConfig
    {
        protected SpacecraftHealthAwareLowerPerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float healthPercentage) : base(perkAvailabilityConfiguration, healthPercentage)
        {
        }

        protected override bool IsConditionUnmet(string propertyName)
        {
            // Health at or above the threshold counts as not met, whichever property changed; at 0.3
            // with max 100, health 30 is not met.
            return Source.Health >= (Source.MaxHealth * HealthPercentage);
        }
    }
}
