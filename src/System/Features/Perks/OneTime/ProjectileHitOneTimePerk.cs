/*
 * Base for perks that react to projectiles hitting the player or an enemy. Activate attaches both
 * dispatcher events to virtual no-op handlers, Deactivate detaches them, and EnoughTimeHasPassed
 * gives subclasses a simple rate limit.
 */
using Assets.Scripts.System.Features.Configs;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public abstract class ProjectileHitOneTimePerk<T> : OneTimePerk<T> where T : FeatureConfig
	{
		/// <summary>
		/// Time of the last hit accepted by EnoughTimeHasPassed; starts at 0.
		/// </summary>
		private float _time;
		protected float TickInterval = 0.1f;

		protected ProjectileHitOneTimePerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration) : base(perkAvailabilityConfiguration) {
		}

		[Inject]
		public PerkEventDispatcher PerkEventDispatcher { get; set; }

		public override void Activate() {
			// Removing first means repeated Activate calls still leave exactly one subscription
			// per handler.
			this.PerkEventDispatcher.PlayerHitByProjectile -= OnPlayerHitByProjectile;
			this.PerkEventDispatcher.EnemyHitByProjectile -= OnEnemyHitByProjectile;

			this.PerkEventDispatcher.PlayerHitByProjectile += OnPlayerHitByProjectile;
			this.PerkEventDispatcher.EnemyHitByProjectile += OnEnemyHitByProjectile;
		}



		protected virtual void OnEnemyHitByProjectile(object sender, ProjectileCollisionEventArgs e) {
		}

		protected virtual void OnPlayerHitByProjectile(object sender, ProjectileCollisionEventArgs e) {
		}

		/// <summary>
		/// True at most once per TickInterval: with 0.1, hits at 0.15, 0.20 and 0.26 give true,
		/// false, true, since rejected hits leave _time as it was.
		/// </summary>
		protected bool EnoughTimeHasPassed(ProjectileCollisionEventArgs e)
		{
			if (e.Time - _time >= TickInterval)
			{
				_time = e.Time;
				return true;
			}
			return false;
		}

		public override void Deactivate() {
			base.Deactivate();
			this.PerkEventDispatcher.PlayerHitByProjectile -= OnPlayerHitByProjectile;
			this.PerkEventDispatcher.EnemyHitByProjectile -= OnEnemyHitByProjectile;
		}
	}
}
