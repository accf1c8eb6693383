/*
 * When a projectile hits the player and the stochastic base class reports a lucky roll, restores
 * part of the craft's current health and shows a healing icon on its game object.
 */
using Assets.Scripts.Scenes.Components.Fx;
using Assets.Scripts.Scenes.Levels.Views.FX;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Factories.Configurators.Model;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public class GiveHealthAfterHitPerkBase : StochasticProjectileHitOneTimePerk<SpacecraftFeatureConfig>
	{
		/// <summary>
		/// Passed unchanged to PerkHelpers.IncreaseCurrentHealth, which decides how the value maps
		/// onto health.
		/// </summary>
		private readonly float _healthPercentage;
		private const float FxLifetime = 1.0f;

		protected GiveHealthAfterHitPerkBase(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float baseProbability, float healthPercentage) : base(perkAvailabilityConfiguration, baseProbability) {
			_healthPercentage = healthPercentage;
		}

		protected override void OnPlayerHitByProjectileWasLucky(ProjectileCollisionEventArgs e)
		{
			PerkHelpers.IncreaseCurrentHealth(Config.Spacecraft, _healthPercentage);
			// Radial healing icon on the craft, lasting FxLifetime, so the heal is visible when it
			// happens.
			FxControllerView.AddFx<HealingIconView>(Config.GameObject, FxBehaviours.Radial, FxLifetime, -1);
		}
	}
}
