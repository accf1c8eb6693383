/*
 * Stores a multiplier given at construction in a public field; Activate is empty, so activating
 * this perk changes no state on its own.
 */
using Assets.Scripts.System.Features.Configs;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public class IncreaseConsumablePointsPerkBase : OneTimePerk<FeatureConfig>
	{
		public float Multiplier;

		protected IncreaseConsumablePointsPerkBase(float multiplier, PerkAvailabilityConfiguration perkAvailabilityConfiguration) : base(perkAvailabilityConfiguration) {
			Multiplier = multiplier;
		}

		public override void Activate()
		{
		}
	}
}
