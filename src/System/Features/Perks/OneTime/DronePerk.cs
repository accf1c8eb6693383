/*
 * Gives the player's craft a set of drones. Activate first strips any drones of this perk's model
 * from the craft's drone module, then adds one clone per active stack, each with an optional
 * weapon loadout and a firing-timing entry. The module's model list and firing-configuration list
 * are paired by index, so both are edited together before RuntimeReset is called once at the end.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Modules.Drone;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public class DronePerk : OneTimePerk<SpacecraftFeatureConfig>
	{
		[Inject]
		public WeaponController WeaponController { get; set; }

		protected readonly Spacecraft Drone;

		protected DronePerk(
			PerkAvailabilityConfiguration perkAvailabilityConfiguration,
			Spacecraft drone,
			WeaponType? weaponType = null,
			DroneFiringConfiguration droneFiringConfiguration = null
		) : base(perkAvailabilityConfiguration) {
			Drone = drone;
			_weaponType = weaponType;
			// With no timing supplied, drones get TimeFiring 1.0 and TimeIdle 2.0; the same
			// instance is appended once for every clone.
			_droneFiringConfiguration = droneFiringConfiguration ?? new DroneFiringConfiguration {
				TimeFiring = 1.0f,
				TimeIdle = 2.0f
			};
		}

		private readonly WeaponType? _weaponType;
		private readonly DroneFiringConfiguration _droneFiringConfiguration;

		protected DroneModule DroneModule;

		public override void Activate()
		{
			DroneModule = Config.GameObject.GetOrAddComponent<DroneModule>();
			if (DroneModule.ModelList != null)
			{
				// Walks backwards so each removal leaves the indices still to visit unchanged; the
				// firing entries are dropped first, while the model indices still line up with
				// them.
				for (var i = DroneModule.ModelList.Count - 1; i >= 0; i--)
				{
					if (DroneModule.ModelList[i].Name == Drone.Name && i < DroneModule.DroneFiringConfigurationList.Count)
					{
						DroneModule.DroneFiringConfigurationList.RemoveAt(i);
					}
				}
				DroneModule.ModelList.RemoveAll(p => p.Name == Drone.Name);
			}

			for (var i = 0; i < ActiveCount; i++)
			{
				var drone = Drone.Clone();
				DroneModule.ModelList.Add(drone);

				if (_weaponType != null)
				{
					// Only reached when a weapon type was given, so GetWeapon's use of
					// _weaponType.Value has a value; it runs per clone, giving each drone its own
					// list.
					var weapons = GetWeapon();
					var loadout = new Loadout(weapons);
					drone.Loadout = loadout;
				}

				DroneModule.DroneFiringConfigurationList.Add(_droneFiringConfiguration);
			}

			DroneModule.RuntimeReset();
		}

		protected virtual IEnumerable<Weapon> GetWeapon()
		{
			return new List<Weapon>
			{
				WeaponController.GetReadyToFireWeapon(_weaponType.Value, Config.Spacecraft.Ram)
			};
		}
	}
}
