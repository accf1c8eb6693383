/*
 * Raises the craft's health by a fixed amount for every active stack of chance-related perks,
 * scaled by this perk's own stack count.
 */
using System.Linq;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public class HealthPerChanceRelatedPerkBase : OneTimePerk<SpacecraftFeatureConfig>
	{
		private readonly float _healthPerPerk;

		protected HealthPerChanceRelatedPerkBase(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float healthPerPerk) : base(perkAvailabilityConfiguration) {
			_healthPerPerk = healthPerPerk;
		}

		[Inject]
		public PerkController PerkController { get; set; }

		public override void Activate()
		{
			// Sums stacks, not perks: two chance perks at counts 1 and 3 give 4, and with
			// ActiveCount 2 IncreaseHealth receives 8. This perk is not IChanceRelatedPerk, so it
			// never counts itself.
			var numberOfChances = PerkController.ActivePerks.Where(activePerk => activePerk is IChanceRelatedPerk).Sum(activePerk => activePerk.ActiveCount);

			PerkHelpers.IncreaseHealth(Config.Spacecraft, _healthPerPerk, numberOfChances * ActiveCount);
		}
	}
}
