/*
 * Level-15 uncommon mixed-weapon perk, capped at one stack, passing 0.075 and 0.075 to
 * MixWeaponPerkBase, with MixLoadoutDamage10Perk and MixLoadoutFirerate10Perk as blocking
 * dependencies combined in Or mode.
 */
using System.Collections.Generic;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public class MixLoadoutDamage075FireRate075Perk : MixWeaponPerkBase
	{
		public MixLoadoutDamage075FireRate075Perk() : base(new PerkAvailabilityConfiguration
		{
			Level = 15,
			BlockingDependencies = new MultiplePerkDependencyConfiguration
			{
				Mode = MultiplePerkDependencyConfiguration.LogicMode.Or,
				ProbabilityMultiplier = 1f,
				PerkDependencies = new List<PerkDependenciesConfiguration>
				{
					new PerkDependenciesConfiguration
					{
						DependencyType = typeof(MixLoadoutDamage10Perk)
					},
					new PerkDependenciesConfiguration
					{
						DependencyType = typeof(MixLoadoutFirerate10Perk)
					}
				}
			}
		}, 0.075f, 0.075f) {
			Rarity = FeatureRarity.Uncommon;
			MaxActiveCount = 1;
		}
	}
}
