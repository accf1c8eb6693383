/*
 * Grants stat bonuses in a fixed order as the stack count grows: damage, then health, speed and
 * fire rate, all by the same percentage.
 */
using Assets.Scripts.System.Features.Configs;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public abstract class MerchantGiveawayBase : OneTimePerk<SpacecraftFeatureConfig>
	{
		private readonly float _percentage;

		public MerchantGiveawayBase(float percentage, PerkAvailabilityConfiguration perkAvailabilityConfiguration) : base(perkAvailabilityConfiguration) {
			_percentage = percentage;
		}

		public override void Activate() {
			// Checks are independent thresholds, so count 1 gives only damage and count 3 gives
			// damage, health and speed.
			if (ActiveCount > 0) {
				PerkHelpers.IncreaseDamage(Config.Spacecraft, _percentage);
			}

			if (ActiveCount > 1) {
				PerkHelpers.IncreaseHealth(Config.Spacecraft, _percentage);
			}

			if (ActiveCount > 2) {
				PerkHelpers.IncreaseSpeed(Config.Spacecraft, _percentage);
			}

			if (ActiveCount > 3) {
				PerkHelpers.IncreaseFirerate(Config.Spacecraft, _percentage);
			}

			// Beyond four perks, all four bonuses are applied once more.
			if (ActiveCount > 4) {
				var numberOfPerks = ActiveCount;
				// Forcing 4 makes the nested call apply the four bonuses and stop, since 4 fails
				// its own > 4 test; the real count is restored afterwards. Count 7 thus applies
				// each bonus twice.
				ActiveCount = 4;
				Activate();
				ActiveCount = numberOfPerks;
			}
		}
	}
}
