/*
 * Overwrites the drone module's projectile, healing and damage multipliers from the stack count,
 * then calls the module's RuntimeReset.
 */
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Modules.Drone;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public class DroneProjectileMultiplierPerk : OneTimePerk<SpacecraftFeatureConfig>
	{
		protected DroneModule DroneModule;
		protected readonly int Multiplier;

		protected DroneProjectileMultiplierPerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration, int multiplier) : base(perkAvailabilityConfiguration) {
			Multiplier = multiplier;
		}

		public override void Activate() {
			DroneModule = Config.GameObject.GetOrAddComponent<DroneModule>();
			// Values replace, not add to, earlier ones: Multiplier 2 at ActiveCount 3 gives
			// projectiles 6, healing 4 and damage 3.
			DroneModule.ProjectileMultiplier = Multiplier * ActiveCount;
			DroneModule.HealingMultiplier = ActiveCount + 1;
			DroneModule.DamageMultipliers = ActiveCount;
			DroneModule.RuntimeReset();
		}
	}
}
