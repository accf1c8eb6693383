using Assets.Scripts.System.Features.Configs;

namespace Assets.Scripts.System.Features.Perks
{
    /// <summary>
    /// A perk whose effect is applied once when it is activated, sized by its stacked count, and
    /// taken back when it is deactivated.
    /// </summary>
    public abstract class OneTimePerk<T> : PerkBase<T> where T : FeatureConfig
    {
        protected OneTimePerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration) : base(perkAvailabilityConfiguration)
        {
        }
    }
}
