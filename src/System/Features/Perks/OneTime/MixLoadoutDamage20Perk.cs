/*
 * Level-15 uncommon mixed-weapon perk passing 0.2 and 0 to its base, capped at one stack, with
 * MixLoadoutDamage10Perk as its only blocking dependency.
 */
using System.Collections.Generic;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public class MixLoadoutDamage20Perk : MixWeaponPerkBase
	{
		public MixLoadoutDamage20Perk() : base(new PerkAvailabilityConfiguration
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
						DependencyType = typeof(MixLoadoutDamage10Perk)
					}
				}
			}
		}, 0.2f, 0f) {
			Rarity = FeatureRarity.Uncommon;
			MaxActiveCount = 1;
		}
	}
}
