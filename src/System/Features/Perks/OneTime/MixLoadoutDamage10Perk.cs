/*
 * Level-0 common mixed-weapon perk passing 0.1 and 0 to its base, capped at one stack and flagged
 * for the initial selection.
 */
namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public class MixLoadoutDamage10Perk : MixWeaponPerkBase
	{
		public MixLoadoutDamage10Perk() : base(new PerkAvailabilityConfiguration
		{
			Level = 0
		}, 0.1f, 0) {
			Rarity = FeatureRarity.Common;
			MaxActiveCount = 1;
			IncludeOnInitialSelection = true;
		}
	}
}
