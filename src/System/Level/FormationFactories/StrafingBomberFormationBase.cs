/*
 * Builds a strafing formation by reusing one injected bomber factory _config.Count times. Each
 * pass sets that factory's path and firing settings, asks it for a formation and collects the
 * spacecraft. All collected spacecraft go into a single spawner with zero delay. The two
 * subclasses bind the bomber type to lightning-ball and follow-ball bomber factories.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Level.FormationFactories
{
	public class StrafingBomberFormationBase<T> : FormationFactoryBase<FormationConfiguration>  where T : BomberFormationBase
	{
		private readonly FormationConfiguration _config;

		protected StrafingBomberFormationBase(int minLevel, FormationConfiguration config) : base(minLevel)
		{
			this._config = config;
		}

		[Inject]
		public T Formation { get; set; }

		public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
		{
			// This changes the caller's options object, and SetWeapons stays false after the
			// method returns.
			config.SetWeapons = false;

			var spawnGroups = new List<Spacecraft>();
			for (var i = 0; i < _config.Count; i++)
			{
				// levelFormation is the same injected instance on every pass, so each pass
				// overwrites the last path. The spacecraft are pulled out right away.
				var levelFormation = Formation;
				// For i = 0 this gives MiddleCenterX * 2.5, 0.9 and 0.9. For i = 1 it gives
				// MiddleCenterX * 3.7, 0.9 and 0.7.
				levelFormation.Configuration.Path =
					new VerticalStrafingPath(ScreenHelpers.MiddleCenterX * (2.5f + 1.2f * i), 0.9f, 0.9f - 0.2f * i);
				levelFormation.Configuration.EnemyFiringConfiguration = _config.EnemyFiringConfiguration;
				spawnGroups.AddRange(Formation.CreateFormation(options, config).GetSpacecrafts());
			}

			return new SpawnAllAtOnceFormationSpawner(0f, spawnGroups.ToArray());
		}
	}

	public class LightningBomberStrafingBomberFormationBase : StrafingBomberFormationBase<LightningBallBomberFormationBase>
	{
		protected LightningBomberStrafingBomberFormationBase(int minLevel, FormationConfiguration config) : base(minLevel, config)
		{
		}
	}

	public class FollowBallBomberStrafingBomberFormationBase : StrafingBomberFormationBase<FollowBallBomberFormationBase>
	{
		protected FollowBallBomberStrafingBomberFormationBase(int minLevel, FormationConfiguration config) : base(minLevel, config)
		{
		}
	}
}
