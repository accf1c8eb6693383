/*
 * When a projectile hits the player and the chance roll succeeds, fires torpedo missiles from
 * beyond the left edge of the screen, one salvo per active stack. It fetches the worst missile
 * weapon once, overrides its damage, and spawns it repeatedly with stepped positions.
 */
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public class MissileSalvoOnHitPerkBase : StochasticProjectileHitOneTimePerk<SpacecraftFeatureConfig>
	{
		private readonly int _numberOfMissilesPerSalvo;
		private readonly float _damage;
		private const float HorizontalOffset = 0.1f;
		private const float CountHorizontalOffset = 1.0f;
		private const float VerticalOffset = 0.2f;

		[Inject]
		public WeaponController WeaponController { get; set; }

		[Inject]
		public InjectionProxy<SpawnController> SpawnControllerProxy { get; set; }

		protected MissileSalvoOnHitPerkBase(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float baseProbability, int numberOfMissilesPerSalvo, float damage) : base(perkAvailabilityConfiguration, baseProbability) {
			_numberOfMissilesPerSalvo = numberOfMissilesPerSalvo;
			_damage = damage;
		}

		protected override void OnPlayerHitByProjectileWasLucky(ProjectileCollisionEventArgs e)
		{
			var missile = WeaponController.GetWorstWeapon(WeaponType.Missile, Config.Spacecraft.Ram, WeaponSubType.Torpedo, false);
			// Set once on the fetched weapon, so every missile in every salvo carries _damage.
			missile.Projectile.Damage = _damage;

			// By offsetting the X position of the missiles we are able to create a waterfall of missiles.
			// Putting them outside of the screen.

			var offset = ScreenHelpers.WorldSize.y * 1.8f / _numberOfMissilesPerSalvo;

			var spawnController = SpawnControllerProxy.Proxy;
			for (var j = 0; j < ActiveCount; j++) {
				for (var i = 1; i <= _numberOfMissilesPerSalvo; i++)
				{
					// Example: WorldSize 8 by 5 and 9 missiles give offset 1, so salvo 0 runs from
					// (-8.1, 4) to (-8.9, -4); salvo 1 sits 1 further left and 0.2 lower.
					var position = new Vector2(-ScreenHelpers.WorldSize.x - i * HorizontalOffset - j * CountHorizontalOffset, ScreenHelpers.WorldSize.y - i * offset - j * VerticalOffset);

					// Rotated -90 degrees about z, spawned under the craft's tag, with this
					// concrete perk's class name as creator.
					spawnController.SpawnWeapon(missile, position, Quaternion.Euler(0, 0, -90), Config.GameObject, Config.GameObject.tag, new ProjectileInformation
					{
						Creator = GetType().Name
					});
				}
			}
		}
	}
}
