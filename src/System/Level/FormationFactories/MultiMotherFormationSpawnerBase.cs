/*
 * Builds runtime mother formations that pair one injected mother factory with one, two or three
 * injected child factories. CreateFormation fills Mothers with the spawner the mother creates from
 * options and config. It fills Spawners with the child factory objects themselves. It then calls
 * SetDelays with the stored interval and returns CreateRuntimeFormation. Both lists are replaced
 * on every call, so nothing from an earlier call is kept.
 */
using System.Collections.Generic;


namespace Assets.Scripts.System.Level.FormationFactories
{
	public class MultiMotherFormationSpawnerBase<Mother, F1> : RuntimeMotherFormationFactoryBase
		where Mother : FormationFactoryHelpersBase
		where F1 : FormationFactoryHelpersBase
	{
		/// <summary>
		/// Interval passed to SetDelays on each CreateFormation call. Unlike
		/// MultiFormationSpawnerBase, it has no default.
		/// </summary>
		private readonly float _spawnerInterval;

		public MultiMotherFormationSpawnerBase(int minLevel, float spawnerInterval) : base(minLevel)
		{
			_spawnerInterval = spawnerInterval;
		}

		[Inject]
		public Mother MotherFormation { get; set; }

		[Inject]
		public F1 Formation1 { get; set; }

		public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
		{
			// Only the mother becomes a spawner at this point. The children stay as factories in
			// Spawners.
			Mothers = new List<IFormationSpawner>
			{
				MotherFormation.CreateFormation(options, config)
			};

			Spawners = new List<FormationFactoryHelpersBase>
			{
				Formation1
			};

			// Both lists are assigned before SetDelays and CreateRuntimeFormation run on this
			// instance.
			SetDelays(_spawnerInterval);
			return CreateRuntimeFormation(options, config);
		}
	}

	/// <summary>
	/// Two-child variant with the same sequence and Formation1 then Formation2 in Spawners.
	/// </summary>
	public class MultiMotherFormationSpawnerBase<Mother, F1, F2> : RuntimeMotherFormationFactoryBase
		where Mother : FormationFactoryHelpersBase
		where F1 : FormationFactoryHelpersBase
		where F2 : FormationFactoryHelpersBase
	{
		private readonly float _spawnerInterval;

		public MultiMotherFormationSpawnerBase(int minLevel, float spawnerInterval) : base(minLevel)
		{
			_spawnerInterval = spawnerInterval;
		}

		[Inject]
		public Mother MotherFormation { get; set; }

		[Inject]
		public F1 Formation1 { get; set; }

		[Inject]
		public F2 Formation2 { get; set; }

		public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
		{
			Mothers = new List<IFormationSpawner>
			{
				MotherFormation.CreateFormation(options, config)
			};

			Spawners = new List<FormationFactoryHelpersBase>
			{
				Formation1,
				Formation2
			};

			SetDelays(_spawnerInterval);
			return CreateRuntimeFormation(options, config);
		}
	}

	/// <summary>
	/// Three-child variant, with children listed from Formation1 to Formation3 in order.
	/// </summary>
	public class MultiMotherFormationSpawnerBase<Mother, F1, F2, F3> : RuntimeMotherFormationFactoryBase
		where Mother : FormationFactoryHelpersBase
		where F1 : FormationFactoryHelpersBase
		where F2 : FormationFactoryHelpersBase
		where F3 : FormationFactoryHelpersBase
	{
		private readonly float _spawnerInterval;

		public MultiMotherFormationSpawnerBase(int minLevel, float spawnerInterval) : base(minLevel)
		{
			_spawnerInterval = spawnerInterval;
		}

		[Inject]
		public Mother MotherFormation { get; set; }

		[Inject]
		public F1 Formation1 { get; set; }

		[Inject]
		public F2 Formation2 { get; set; }

		[Inject]
		public F3 Formation3 { get; set; }

		public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
		{
			Mothers = new List<IFormationSpawner>
			{
				MotherFormation.CreateFormation(options, config)
			};

			Spawners = new List<FormationFactoryHelpersBase>
			{
				Formation1,
				Formation2,
				Formation3
			};

			SetDelays(_spawnerInterval);
			return CreateRuntimeFormation(options, config);
		}
	}
}
