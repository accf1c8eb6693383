/*
 * On a lucky projectile hit on the player, runs the base class's lucky-hit handling, then shows a
 * luck icon moving upwards from the craft.
 */
using Assets.Scripts.Scenes.Components.Fx;
using Assets.Scripts.Scenes.Levels.Views.FX;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Factories.Configurators.Model;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public class ProjectileMissPerkBase : StochasticProjectileHitOneTimePerk<SpacecraftFeatureConfig>
	{
		protected ProjectileMissPerkBase(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float baseProbability) : base(perkAvailabilityConfiguration, baseProbability) {
		}

		protected override void OnPlayerHitByProjectileWasLucky(ProjectileCollisionEventArgs e) {
			// The base handling runs before the icon is added.
			base.OnPlayerHitByProjectileWasLucky(e);

			FxControllerView.AddFx<LuckIconView>(Config.GameObject, FxBehaviours.Upwards, 0.05f, 1);
		}
	}
}
