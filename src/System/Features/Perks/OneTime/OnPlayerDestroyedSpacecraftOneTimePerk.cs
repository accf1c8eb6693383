using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.Scenes.Levels.Views;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public abstract class OnPlayerDestroyedSpacecraftOneTimePerk<T> : OneTimePerk<T> where T : FeatureConfig
    {
		[Inject]
		public InjectionProxy<WaveController> WaveControllerProxy { get; set; }

		protected OnPlayerDestroyedSpacecraftOneTimePerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration) : base(perkAvailabilityConfiguration) {
		}

		/// <summary>
		/// Subscribes to kills made by the player. Calling this twice without Deactivate keeps
		/// a single subscription, since any prior one is removed first.
		/// </summary>
		public override void Activate() {
			WaveControllerProxy.Proxy.PlayerDestroyedSpacecraftView -= OnEnemyDestroyedByPlayer;
			WaveControllerProxy.Proxy.PlayerDestroyedSpacecraftView += OnEnemyDestroyedByPlayer;
		}

		public abstract void OnEnemyDestroyedByPlayer(SpacecraftView spacecraft);

		public override void Deactivate() {
			base.Deactivate();
			// Must unsubscribe the same handler it added, or kills keep reaching a removed perk.
			WaveControllerProxy.Proxy.PlayerDestroyedSpacecraftView -= OnEnemyDestroyedByPlayer;
		}
	}
}
