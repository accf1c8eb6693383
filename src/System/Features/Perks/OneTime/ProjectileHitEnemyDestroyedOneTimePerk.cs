/*
 * Adds to the projectile-hit perk base a subscription to the wave controller's player-kill event,
 * routed to an overridable handler that does nothing by default.
 */
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public abstract class ProjectileHitEnemyDestroyedOneTimePerk<T> : ProjectileHitOneTimePerk<T> where T : FeatureConfig
	{
		[Inject]
		public InjectionProxy<WaveController> WaveControllerProxy { get; set; }

		protected ProjectileHitEnemyDestroyedOneTimePerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration) : base(
			perkAvailabilityConfiguration) {
		}

		public override void Activate() {
			base.Activate();
			// Runs after base.Activate; removing before adding leaves one subscription even if
			// Activate is called again without Deactivate.
			WaveControllerProxy.Proxy.PlayerDestroyedSpacecraft -= OnEnemyDestroyedByPlayer;
			WaveControllerProxy.Proxy.PlayerDestroyedSpacecraft += OnEnemyDestroyedByPlayer;
		}

		protected virtual void OnEnemyDestroyedByPlayer(Spacecraft spacecraft) {

		}

		public override void Deactivate() {
			base.Deactivate();
			// Removing a handler that is not attached is a no-op in C#, so Deactivate without a
			// prior Activate is harmless here.
			WaveControllerProxy.Proxy.PlayerDestroyedSpacecraft -= OnEnemyDestroyedByPlayer;
		}
	}
}
