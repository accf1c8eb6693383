/*
 * Turns a KamikazeCarrierConfig into exploding carrier spacecraft, one per SpawningArea entry.
 * Each carrier follows a Bezier path from its area, has doubled health and homing weapons, and
 * carries NumberOfKamikazesInCarrier KamikazeDrill ships. All carriers go into one spawner that
 * uses SpawnInterval.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories
{
	public class KamikazeCarrierConfig : FormationConfiguration
	{
		public int NumberOfKamikazesInCarrier { get; set; }

		public SpawningAreas[] SpawningArea { get; set; }
	}

	public class KamikazeExplodingCarrierBase : FormationFactoryBase<KamikazeCarrierConfig>
	{
		protected KamikazeExplodingCarrierBase(int minLevel, KamikazeCarrierConfig configuration) : base(minLevel)
		{
			Configuration = configuration;
		}

		public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
		{
			var spawnGroups = new List<Spacecraft>();

			// An empty SpawningArea array gives a spawner with no spacecraft.
			foreach (var spawnArea in Configuration.SpawningArea)
			{
				var spacecraft = CreateNewSpacecraftsOf("ExplodingKamikazeCarrier", 1).First();
				spacecraft.EnemyConfiguration.Path = new BezierPath(spawnArea);
				// MaxHealth and Health are both doubled, so the carrier still starts at full
				// health.
				spacecraft.MaxHealth *= 2;
				spacecraft.Health *= 2;
				spacecraft.EnemyConfiguration.Carrier.Count = Configuration.NumberOfKamikazesInCarrier;
				spacecraft.EnemyConfiguration.Carrier.SpacecraftTypes = new[] {"KamikazeDrill"};
				foreach (var weaponStat in spacecraft.EnemyConfiguration.Weapons)
				{
					weaponStat.SubType = WeaponSubType.Homing;
				}
				// Vector2.Angle gives the unsigned angle in degrees, 0 to 180, between the start
				// point taken as a vector from the origin and +x. A start at (0, 1) gives 90.
				spacecraft.EnemyConfiguration.RotationDegrees = Vector2.Angle(spacecraft.EnemyConfiguration.Path.StartingPoint, Vector2.right);

				spawnGroups.Add(spacecraft);
			}

			return new SpawnAllAtOnceFormationSpawner(spawnGroups, Configuration.SpawnInterval);
		}
	}
}
