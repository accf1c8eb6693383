/*
 * Level-15 uncommon mixed-weapon perk passing 0 and 0.2 to its base, capped at one stack, with
 * MixLoadoutFirerate10Perk as its only blocking dependency.
 */
using System.Collections.Generic;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public class MixLoadoutFirerate20Perk : MixWeaponPerkBase
	{
		public MixLoadoutFirerate20Perk() : base(new PerkAvailabilityConfiguration
		{
			Level = 15,
			BlockingDependencies = new MultiplePerkDependencyConfiguration
			{
				ProbabilityMultiplier = 1f,
				PerkDependencies = new List<PerkDependenciesConfiguration>
				{
					new PerkDependenciesConfiguration
					{
						// Mode is not set here, unlike the Or-mode configurations of the mixed
						// perks.
						DependencyType = typeof(MixLoadoutFirerate10Perk)
					}
				}
			}
		}, 0, 0.2f)
		{
			Rarity = FeatureRarity.Uncommon;
			MaxActiveCount = 1;
		}
	}
}
