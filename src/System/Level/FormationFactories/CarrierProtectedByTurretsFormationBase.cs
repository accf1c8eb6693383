/*
 * Builds carriers escorted by turrets from a dictionary mapping each carrier's placement to
 * turrets positioned relative to it, and returns them all in one all-at-once spawner. Each turret
 * travels a linear path parallel to its carrier's, shifted by the turret's relative position.
 * Turrets copy the carrier's speed so they arrive together.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;
using UnityEngine;
using Assets.Scripts.System.Modules.Weapons;


namespace Assets.Scripts.System.Level.FormationFactories
{
	public class TurretsRelativeConfiguration
	{
		public Vector2 Position { get; set; }
		public TurretName TurretName { get; set; }
		public float Rotation { get; set; }
		public bool Aiming { get; set; }
	}

	public class CarrierRelativeConfiguration
	{
		public EnemySubModel CarrierSubModel { get; set; }
		public Vector2 SpawnPoint { get; set; }
		public Vector2 StaticPoint { get; set; }
		public float Rotation { get; set; }
		public int SpawnCount { get; set; }
		public float SpawnIntervalBetweenSpacecrafts { get; set; }
		public float SpawnInterval { get; set; }
	}

	public class CarrierProtectedByTurretFormationConfiguration : FormationConfiguration
	{
		/// <summary>
		/// Each key describes one carrier and its list value holds that carrier's turrets; keys are
		/// compared by reference.
		/// </summary>
		public Dictionary<CarrierRelativeConfiguration, List<TurretsRelativeConfiguration>> CarrierWithTurrets { get; set; }
	}

	public abstract class CarrierProtectedByTurretsFormationBase : FormationFactoryBase<CarrierProtectedByTurretFormationConfiguration>
	{
		/// <summary>
		/// Used by GetStaticPoint as the common x of carrier rest positions.
		/// </summary>
		protected const float StaticX = 8f;

		protected CarrierProtectedByTurretsFormationBase(int minLevel) : base(minLevel)
		{
		}

		public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
		{
			List<Models.Spacecraft.Spacecraft> all = new List<Models.Spacecraft.Spacecraft>();
			// Overwrites any firing configuration set on Configuration each time a formation is
			// created.
			Configuration.EnemyFiringConfiguration = FormationConfiguration.LevelFourPointFiveFiringConfig;

			foreach (var keyValuePair in Configuration.CarrierWithTurrets)
			{
				var carrier = GetEnemies(options, EnemyModel.Carrier, keyValuePair.Key.CarrierSubModel, 1).First();
				carrier.EnemyConfiguration.Path = new LinearHorizontalToStaticPath(keyValuePair.Key.SpawnPoint, keyValuePair.Key.StaticPoint);
				carrier.EnemyConfiguration.Carrier.RotationOfSpawn = keyValuePair.Key.Rotation;
				carrier.EnemyConfiguration.Weapons = null;
				carrier.EnemyConfiguration.Carrier.Count = keyValuePair.Key.SpawnCount;
				carrier.EnemyConfiguration.Carrier.SpawnIntervalBetweenSpacecrafts = keyValuePair.Key.SpawnIntervalBetweenSpacecrafts;
				carrier.EnemyConfiguration.Carrier.SpawningInterval = keyValuePair.Key.SpawnInterval;
				carrier.EnemyConfiguration.RotationDegrees = keyValuePair.Key.Rotation;
				// Rotates a left-pointing vector of length 10 by the carrier's rotation about z.
				// Rotation 0 gives (-10, 0) and 90 gives (0, -10).
				var vecdir = Quaternion.Euler(0,0,keyValuePair.Key.Rotation) * Vector2.left * 10;
				carrier.EnemyConfiguration.Carrier.DirectionOfSpawn = new Vector2Wrapper() {x = vecdir.x, y = vecdir.y};
				all.Add(carrier);

				foreach (var turret in keyValuePair.Value)
				{
					var turretSpacecraft = CreateNewSpacecraftsOf(turret.TurretName.ToString(), 1).First();
					// The turret offset is added to both ends of the carrier's path; carrier spawn
					// (12,0), static (8,0) and turret (1,2) give (13,2) and (9,2).
					Vector2 spawnPoint = keyValuePair.Key.SpawnPoint + turret.Position;
					Vector2 staticPoint = keyValuePair.Key.StaticPoint + turret.Position;
					turretSpacecraft.EnemyConfiguration.Path = new LinearHorizontalToStaticPath(spawnPoint, staticPoint);
					// The turret uses the negated rotation, while the carrier uses it unnegated.
					turretSpacecraft.EnemyConfiguration.RotationDegrees = -turret.Rotation;
					// Aiming turrets drop the angle list and track the player; others sweep
					// between -30 and 30 degrees.
					if (turret.Aiming)
					{
						turretSpacecraft.EnemyConfiguration.Turret.Rotation.Angles = null;
						turretSpacecraft.EnemyConfiguration.Turret.Rotation.LookAtPlayer = true;
					}
					else
					{
						turretSpacecraft.EnemyConfiguration.Turret.Rotation.Angles = new AnglesList { -30f, 30f };
						turretSpacecraft.EnemyConfiguration.Turret.Rotation.LookAtPlayer = false;
					}
					// Copying the carrier's speed keeps the turret at the same offset along the
					// parallel path.
					turretSpacecraft.Speed = carrier.Speed;
					all.Add(turretSpacecraft);
				}
			}

			return new SpawnAllAtOnceFormationSpawner(0f, all.ToArray());
		}

		/// <summary>
		/// Returns a rest point at x = 8 with the given y.
		/// </summary>
		protected Vector2 GetStaticPoint(float y)
		{
			return new Vector2(StaticX, y);
		}
	}
}
