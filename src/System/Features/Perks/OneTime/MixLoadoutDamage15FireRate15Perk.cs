/*
 * Level-30 epic mixed-weapon perk passing 0.15 and 0.15 to its base, with three Or-combined
 * blocking dependencies: the 0.075 mix and the damage-20 and fire-rate-20 perks.
 */
using System.Collections.Generic;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public class MixLoadoutDamage15FireRate15Perk : MixWeaponPerkBase
	{
		public MixLoadoutDamage15FireRate15Perk() : base(new PerkAvailabilityConfiguration
		{
			Level = 30,
			BlockingDependencies = new MultiplePerkDependencyConfiguration
			{
				Mode = MultiplePerkDependencyConfiguration.LogicMode.Or,
				ProbabilityMultiplier = 1f,
				PerkDependencies = new List<PerkDependenciesConfiguration>
				{
					new PerkDependenciesConfiguration
					{
						DependencyType = typeof(MixLoadoutDamage075FireRate075Perk)
					},
					new PerkDependenciesConfiguration
					{
						DependencyType = typeof(MixLoadoutFirerate20Perk)
					},
					new PerkDependenciesConfiguration
					{
						DependencyType = typeof(MixLoadoutDamage20Perk)
					}
				}
			}
		}, 0.15f, 0.15f) {
			// Unlike its siblings it leaves MaxActiveCount unset, so the inherited value applies.
			Rarity = FeatureRarity.Epic;
		}
	}
}
