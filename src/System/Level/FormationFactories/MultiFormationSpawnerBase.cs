/*
 * Combines two, three or four injected formation factories into one composite spawner. In each
 * arity, CreateFormation calls Create(options) on every injected factory in property order. It
 * wraps the resulting spawners in a FormationSpawnComposite together with the stored delay. Each
 * call builds fresh spawners and keeps no state except the delay.
 */
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;

namespace Assets.Scripts.System.Level.FormationFactories
{
	public class MultiFormationSpawnerBase<F1, F2> : FormationFactoryBase<FormationConfiguration>
		where F1 : FormationFactoryHelpersBase
		where F2 : FormationFactoryHelpersBase
	{
		/// <summary>
		/// Delay handed to FormationSpawnComposite. It is 0 when the constructor leaves it out.
		/// </summary>
		private readonly float _timeBetweenSpawns;

		public MultiFormationSpawnerBase(int minLevel, float timeBetweenSpawns = 0) : base(minLevel)
		{
			_timeBetweenSpawns = timeBetweenSpawns;
		}

		/// <summary>
		/// Set by injection. Formation1 and Formation2 must both be set before CreateFormation
		/// runs, because they are dereferenced directly.
		/// </summary>
		[Inject]
		public F1 Formation1 { get; set; }

		[Inject]
		public F2 Formation2 { get; set; }

		public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
		{
			var delay = _timeBetweenSpawns;
			// Spawner order is Formation1 then Formation2. The config argument is not forwarded,
			// so each helper receives only options.
			IFormationSpawner[] spawners = { Formation1.Create(options), Formation2.Create(options) };
			return new FormationSpawnComposite(delay, spawners);
		}

	}

	/// <summary>
	/// Three-factory variant with the same flow, with Formation3 added last.
	/// </summary>
	public class MultiFormationSpawnerBase<F1, F2, F3> : FormationFactoryBase<FormationConfiguration>
		where F1 : FormationFactoryHelpersBase
		where F2 : FormationFactoryHelpersBase
		where F3 : FormationFactoryHelpersBase
	{
		private readonly float _timeBetweenSpawns;

		public MultiFormationSpawnerBase(int minLevel, float timeBetweenSpawns = 0) : base(minLevel)
		{
			_timeBetweenSpawns = timeBetweenSpawns;
		}

		[Inject]
		public F1 Formation1 { get; set; }

		[Inject]
		public F2 Formation2 { get; set; }

		[Inject]
		public F3 Formation3 { get; set; }

		public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
		{
			var delay = _timeBetweenSpawns;
			IFormationSpawner[] spawners = { Formation1.Create(options), Formation2.Create(options), Formation3.Create(options) };
			return new FormationSpawnComposite(delay, spawners);
		}
	}

	/// <summary>
	/// Four-factory variant. Spawners are built in order from Formation1 to Formation4, and config
	/// is again not forwarded.
	/// </summary>
	public class MultiFormationSpawnerBase<F1, F2, F3, F4> : FormationFactoryBase<FormationConfiguration>
		where F1 : FormationFactoryHelpersBase
		where F2 : FormationFactoryHelpersBase
		where F3 : FormationFactoryHelpersBase
		where F4 : FormationFactoryHelpersBase
	{
		private readonly float _timeBetweenSpawns;

		public MultiFormationSpawnerBase(int minLevel, float timeBetweenSpawns = 0) : base(minLevel)
		{
			_timeBetweenSpawns = timeBetweenSpawns;
		}

		[Inject]
		public F1 Formation1 { get; set; }

		[Inject]
		public F2 Formation2 { get; set; }

		[Inject]
		public F3 Formation3 { get; set; }

		[Inject]
		public F4 Formation4 { get; set; }

		public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
		{
			var delay = _timeBetweenSpawns;
			IFormationSpawner[] spawners = { Formation1.Create(options), Formation2.Create(options), Formation3.Create(options), Formation4.Create(options) };
			return new FormationSpawnComposite(delay, spawners);
		}
	}
}
