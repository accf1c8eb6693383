/*
 * Changes projectile scale on the craft's weapons through PerkHelpers: Activate applies the
 * modifiers with the given sign and the stack count, and Deactivate applies them again with the
 * sign flipped.
 */
using System.Linq;
using Assets.Scripts.System.Features.Configs;
using UnityEngine;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public class ProjectileScalingPerk : OneTimePerk<SpacecraftFeatureConfig>
	{
		private readonly int _scaleSign;

		protected ProjectileScalingPerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration, int scaleSign) : base(perkAvailabilityConfiguration) {
			_scaleSign = scaleSign;
		}

		public override void Activate() {
			PerkHelpers.ApplyProjectileScaleModifiers(Config.Spacecraft, ActiveCount, _scaleSign);
		}

		public override void Deactivate()
		{
			base.Deactivate();
			// Reads ActiveCount after base.Deactivate, so the reversal uses whatever count that
			// call leaves.
			PerkHelpers.ApplyProjectileScaleModifiers(Config.Spacecraft, ActiveCount, -_scaleSign);
		}

		/// <summary>
		/// Logs scale, fire rate and damage for every arsenal entry whose weapon has this name;
		/// nothing is logged if none match.
		/// </summary>
		public void LogWeaponStats(string weaponName)
		{
			foreach (var w in Config.Spacecraft.Arsenal.Where(w => w.Weapon.Name == weaponName))
				Debug.LogFormat("[{3}] S: {0}  FR: {1}   D: {2}", w.Weapon.Projectile.Scale, w.Weapon.FireRate, w.Weapon.Projectile.Damage, weaponName);
		}
	}
}
