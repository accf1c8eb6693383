/*
 * When a projectile hits an enemy and the chance roll succeeds, spawns a stationary weapon of the
 * configured type near the struck enemy, fired on behalf of the player's game object.
 */
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public class PlayerProjectileHitSpawnsWeaponBase : StochasticProjectileHitOneTimePerk<SpacecraftFeatureConfig>
	{
		private readonly WeaponType _weaponType;

		[Inject]
		public WeaponController WeaponController { get; set; }

		[Inject]
		public InjectionProxy<SpawnController> SpawnControllerProxy { get; set; }

		protected PlayerProjectileHitSpawnsWeaponBase(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float baseProbability, WeaponType weaponType) : base(perkAvailabilityConfiguration, baseProbability) {
			_weaponType = weaponType;
		}

		protected override void OnEnemyHitByProjectileWasLucky(ProjectileCollisionEventArgs e) {
			// Don't produce a feature made from this feature recursively.
			if (e.ProjectileView.Information != null && e.ProjectileView.Information.CreatedByFeature) {
				return;
			}

			var weapon = WeaponController.GetReadyToFireWeapon(_weaponType, Config.Spacecraft.Ram, null, false);
			// Zero speed keeps the spawned projectile near where it appears instead of flying off.
			weapon.Projectile.Speed = 0;

			// Both grenade types spawn under the DamageAll tag; every other weapon type uses
			// Player.
			string spawnTag = _weaponType == WeaponType.SpawnerGrenade || _weaponType == WeaponType.Grenade ?
				"DamageAll" :
				"Player";

			// Origin is the hit enemy's game object with 0.3 passed as the random offset; the
			// concrete class name labels the creator.
			PerkHelpers.FireWeaponWithOriginRandomOffset(
				SpawnControllerProxy.Proxy,
				weapon,
				e.SpacecraftView.gameObject,
				Config.GameObject,
				0.3f,
				spawnTag,
				GetType().Name
			);
		}
	}
}
