/*
 * Narrows the observable perk so that its source is always a spacecraft model, leaving the target
 * type and config type to subclasses.
 */
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Features.Perks.Observable
{
    public abstract class SpacecraftObservablePerk<T, Q> : ObservablePerk<Spacecraft, T, Q>
        where T : class
        where Q : ObservableFeatureConfig
    {
        protected SpacecraftObservablePerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration) : base(perkAvailabilityConfiguration)
        {
        }
    }
}
