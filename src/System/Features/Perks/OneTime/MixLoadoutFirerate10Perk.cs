/*
 * Level-0 common mixed-weapon perk passing 0 and 0.1 to its base, capped at one stack and flagged
 * for the initial selection.
 */
namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public class MixLoadoutFirerate10Perk : MixWeaponPerkBase
	{
		public MixLoadoutFirerate10Perk() : base(new PerkAvailabilityConfiguration
		{
			Level = 0
		}, 0, 0.1f)
		{
			Rarity = FeatureRarity.Common;
			MaxActiveCount = 1;
			IncludeOnInitialSelection = true;
		}
	}
}
