/*
 * Defines mother formations that park one or more bombers on the right side and pair them with
 * helper formations such as kamikazes, debris, minion swarms, repellers, miners or lasers. The
 * generic base builds bomber spawners by reconfiguring one injected bomber factory per bomber. The
 * subclass then fills Spawners and delays in SetSpawpnersAndDelays, and CreateRuntimeFormation
 * combines them. Subclasses differ in which injected formations they list and the delay they pass
 * to SetDelays. The laser variants stack by calling base and appending. Injected properties and
 * PostConstruct configs must be set before CreateFormation runs.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Level.FormationFactories.Objects;
using VerticalMinerSwarmFormationLight = Assets.Scripts.System.Level.FormationFactories.Objects.L2.VerticalMinerSwarmFormationLight;


namespace Assets.Scripts.System.Level.FormationFactories
{
	public class BomberWithMinionsConfig : MinionSwarmFormationConfiguration
	{
		/// <summary>
		/// Passed to the base constructor as the firing configuration given to every bomber.
		/// </summary>
		public EnemyFiringConfiguration BomberFiringConfig { get; set; }
	}

	/// <summary>
	/// Places the bombers evenly in height and delegates the choice of companion spawners to
	/// subclasses.
	/// </summary>
	public abstract class BomberOnRightSideMotherFormationBase<T> : RuntimeMotherFormationFactoryBase where T : BomberFormationBase
	{
		private readonly int _nrOfBombers;
		private readonly EnemyFiringConfiguration _bomberFireConfig;
		/// <summary>
		/// A single shared factory instance whose Configuration is overwritten for each bomber in
		/// the loop.
		/// </summary>
		[Inject]
		public T Formation { get; set; }

		protected BomberOnRightSideMotherFormationBase(int minLevel, int nrOfBombers, EnemyFiringConfiguration bomberFireConfig) : base(minLevel)
		{
			_nrOfBombers = nrOfBombers;
			_bomberFireConfig = bomberFireConfig;
		}

		public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
		{
			float gap = 0f;
			float startY = 0f;
			// Sets SetWeaponsOnChildren on the caller's options object for the whole formation.
			config.SetWeaponsOnChildren = true;
			// Splits the full world height into equal bands and centres a bomber in each. With
			// WorldSize.y = 5 and 2 bombers, the gap is 5 and startY is -2.5, giving offsets -2.5
			// and 2.5. With one bomber, both stay 0.
			if (_nrOfBombers > 1)
			{
				gap = ScreenHelpers.WorldSize.y * 2 / _nrOfBombers;
				startY = -ScreenHelpers.WorldSize.y + gap / 2;
			}
			// Replaced on every call, so bombers from earlier calls are not carried over.
			Mothers = new List<IFormationSpawner>();
			for (int i = 0; i < _nrOfBombers; ++i)
			{
				/*
				 * (1.7f) formation is very sensitive. it changes based on the PIXEL, so it is dependant on device. this was found
				 * on an iphone 6plus
				 */
				Vector2 staticPoint = ScreenHelpers.MiddleCenterX * 1.7f;
				staticPoint += new Vector2(0f, startY + (gap * i));
				// Path and firing config are set right before each CreateFormation because
				// Formation is shared; each bomber gets the path object created in this iteration.
				Formation.Configuration.Path = new Pathing.LinearHorizontalToStaticPath(Pathing.SpawningAreas.RightSide, staticPoint);
				Formation.Configuration.EnemyFiringConfiguration = _bomberFireConfig;

				Mothers.Add(Formation.CreateFormation(options, config));
			}

			// Must run after Mothers is filled and before CreateRuntimeFormation, which uses both
			// lists.
			SetSpawpnersAndDelays();

			return CreateRuntimeFormation(options, config);
		}

		/// <summary>
		/// Implementations must assign Spawners and call SetDelays.
		/// </summary>
		protected abstract void SetSpawpnersAndDelays();
	}

	public abstract class LightningBallBomberOnRightSideMotherFormationBase : BomberOnRightSideMotherFormationBase<LightningBallBomberFormationBase>
	{
		protected LightningBallBomberOnRightSideMotherFormationBase(int minLevel, int nrOfBombers, EnemyFiringConfiguration bomberFireConfig) : base(minLevel, nrOfBombers, bomberFireConfig)
		{
		}
	}

	public abstract class FollowBallBomberOnRightSideMotherFormationBase : BomberOnRightSideMotherFormationBase<FollowBallBomberFormationBase>
	{
		protected FollowBallBomberOnRightSideMotherFormationBase(int minLevel, int nrOfBombers, EnemyFiringConfiguration bomberFireConfig) : base(minLevel, nrOfBombers, bomberFireConfig)
		{
		}
	}

	public class FollowBallBomberWithKamikazesFormationBase : FollowBallBomberOnRightSideMotherFormationBase
	{
		private readonly int _nrOfKamikazes;
		private readonly float _spawnInterval;
		private RepeatingKamikazesConfig _config;
		[Inject]
		public KamikazeSingleFormationEasy OnlyKamikazesFromRightFormationEasy { get; set; }

		protected FollowBallBomberWithKamikazesFormationBase(int minLevel, int nrOfBombers, int nrOfKamikazes, float spawnInterval, EnemyFiringConfiguration bomberFireConfig) : base(minLevel, nrOfBombers, bomberFireConfig)
		{
			_nrOfKamikazes = nrOfKamikazes;
			_spawnInterval = spawnInterval;
		}

		/// <summary>
		/// Runs after injection and construction, so _nrOfKamikazes is already set. It builds one
		/// group of that many kamikazes with no delays, four spawning areas and speed 5.
		/// </summary>
		[PostConstruct]
		public void BuildConfig()
		{
			_config = new RepeatingKamikazesConfig()
			{
				InitialDelay = 0f,
				GroupSpawnDelay = new float[] { 0f },
				KamikazeSpawnDelay = new float[] { 0f },
				KamikazesInGroup = new int[] { _nrOfKamikazes },
				SpawningArea = new[] { SpawningAreas.RightSide, SpawningAreas.LeftSide, SpawningAreas.WideUpperSide, SpawningAreas.WideLowerSide },
				KamikazeSpeed = 5f
			};
		}

		protected override void SetSpawpnersAndDelays()
		{
			Spawners = new List<FormationFactoryHelpersBase>()
			{
				new FormationConfigurationAdapterFormation<RepeatingKamikazesConfig>(_config, OnlyKamikazesFromRightFormationEasy, false)
			};

			// The constructor's spawn interval is used directly as the delay.
			SetDelays(_spawnInterval);
		}
	}

	public class FollowBallBomberWithDebrisFormationBase : FollowBallBomberOnRightSideMotherFormationBase
	{
		private readonly int _nrOfDebris;
		private readonly float _spawnInterval;
		private FormationConfiguration _config;
		[Inject]
		public Objects.L1.DebrisWithRandomPathFormation DebrisWithRandomPathFormation { get; set; }

		protected FollowBallBomberWithDebrisFormationBase(int minLevel, int nrOfBombers, int nrOfDebris, float spawnInterval, EnemyFiringConfiguration bomberFireConfig) : base(minLevel, nrOfBombers, bomberFireConfig)
		{
			_nrOfDebris = nrOfDebris;
			_spawnInterval = spawnInterval;
		}

		[PostConstruct]
		public void BuildConfig()
		{
			// Count is the constructor's debris count; the fixed values are subsubmodel
			// DesertedDebris, target speed 5 and no interval.
			_config = new FormationConfiguration
			{
				Count = _nrOfDebris, EnemySubModel = EnemySubModel.DesertedDebris, TargetSpeed = 5f, SpawnInterval = 0f
			};
		}

		protected override void SetSpawpnersAndDelays()
		{
			Spawners = new List<FormationFactoryHelpersBase>()
			{
				new FormationConfigurationAdapterFormation<FormationConfiguration>(_config, DebrisWithRandomPathFormation, false)
			};

			SetDelays(_spawnInterval);
		}
	}

	public class LightningBallBomberWithMinionsFormationBase : LightningBallBomberOnRightSideMotherFormationBase
	{
		private readonly BomberWithMinionsConfig _config;
		[Inject]
		public Objects.L1.HorizontalRightMinionSwarmFormation HorizontalRightMinionSwarmFormation { get; set; }

		/// <summary>
		/// The config's Count is used as the number of bombers.
		/// </summary>
		protected LightningBallBomberWithMinionsFormationBase(int minLevel, BomberWithMinionsConfig config) : base(minLevel, config.Count, config.BomberFiringConfig)
		{
			// Configuration and _config refer to the same object.
			Configuration = _config = config;
		}

		protected override void SetSpawpnersAndDelays()
		{
			Spawners = new List<FormationFactoryHelpersBase>()
			{
				new FormationConfigurationAdapterFormation<SwarmFormationConfiguration>(_config, HorizontalRightMinionSwarmFormation, false)
			};

			// The delay is minions per area times spawning rate; for example, 4 minions at 0.5
			// gives 2.
			SetDelays(_config.NumberOfMinionsPerArea * _config.SpawningRate);
		}
	}

	public class FollowBallBomberWithRepellersFormationBase : FollowBallBomberOnRightSideMotherFormationBase
	{
		private readonly BomberWithMinionsConfig _config;
		[Inject]
		public RepellerFromBehindFormation RepellerFromBehindFormation { get; set; }

		protected FollowBallBomberWithRepellersFormationBase(int minLevel, BomberWithMinionsConfig config) : base(minLevel, config.Count, config.BomberFiringConfig)
		{
			Configuration = _config = config;
		}

		protected override void SetSpawpnersAndDelays()
		{
			// The repeller formation is added as is; _config only supplies the delay.
			Spawners = new List<FormationFactoryHelpersBase>()
			{
				RepellerFromBehindFormation
			};

			SetDelays(_config.NumberOfMinionsPerArea * _config.SpawningRate);
		}
	}

	public class LightningBallBomberWithRepellersFormationBase : LightningBallBomberOnRightSideMotherFormationBase
	{
		private readonly BomberWithMinionsConfig _config;
		[Inject]
		public RepellerFromBehindFormation RepellerFromBehindFormation { get; set; }

		protected LightningBallBomberWithRepellersFormationBase(int minLevel, BomberWithMinionsConfig config) : base(minLevel, config.Count, config.BomberFiringConfig)
		{
			Configuration = _config = config;
		}

		protected override void SetSpawpnersAndDelays()
		{
			Spawners = new List<FormationFactoryHelpersBase>()
			{
				RepellerFromBehindFormation
			};

			SetDelays(_config.NumberOfMinionsPerArea * _config.SpawningRate);
		}
	}

	public class LightningBallBomberWithMinerFormationBase : LightningBallBomberOnRightSideMotherFormationBase
	{
		private readonly BomberWithMinionsConfig _config;
		[Inject]
		public VerticalMinerSwarmFormationLight VerticalMinerSwarmFormationLight { get; set; }

		protected LightningBallBomberWithMinerFormationBase(int minLevel, BomberWithMinionsConfig config) : base(minLevel, config.Count, config.BomberFiringConfig)
		{
			Configuration = _config = config;
		}

		protected override void SetSpawpnersAndDelays()
		{
			Spawners = new List<FormationFactoryHelpersBase>()
			{
				new FormationConfigurationAdapterFormation<SwarmFormationConfiguration>(_config, VerticalMinerSwarmFormationLight, true)
				{
					WeaponController = WeaponController
				}
			};

			SetDelays(_config.NumberOfMinionsPerArea * _config.SpawningRate);
		}
	}

	public class LightningBallBomberWithLaserOnTopFormationBase : LightningBallBomberOnRightSideMotherFormationBase
	{
		[Inject]
		public HorizontalLaser3ElementsTopRightFormation HorizontalLaser3ElementsTopRightFormation { get; set; }

		protected LightningBallBomberWithLaserOnTopFormationBase(int minLevel, int nrOfBombers, EnemyFiringConfiguration bomberFireConfig) : base(minLevel, nrOfBombers, bomberFireConfig)
		{
		}

		protected override void SetSpawpnersAndDelays()
		{
			Spawners = new List<FormationFactoryHelpersBase>()
			{
				HorizontalLaser3ElementsTopRightFormation
			};

			// A fixed delay of 6 rather than one derived from a config.
			SetDelays(6f);
		}
	}

	public class LightningBallBomberWithLaserOnTopAndBottomFormationBase : LightningBallBomberWithLaserOnTopFormationBase
	{
		[Inject]
		public HorizontalLaser3ElementsBottomLeftFormation HorizontalLaser3ElementsBottomLeftFormation { get; set; }

		protected LightningBallBomberWithLaserOnTopAndBottomFormationBase(
			int minLevel, int nrOfBombers, EnemyFiringConfiguration bomberFireConfig) : base(minLevel, nrOfBombers, bomberFireConfig)
		{
		}

		protected override void SetSpawpnersAndDelays()
		{
			// The base adds the top laser and calls SetDelays(6f); SetDelays is then called again
			// below with 3 after the bottom laser is appended.
			base.SetSpawpnersAndDelays();
			Spawners.Add(HorizontalLaser3ElementsBottomLeftFormation);
			SetDelays(3f);
		}
	}

	public class LightningBallBomberWithLaserOnTopAndBottomAndSideFormationBase :
		LightningBallBomberWithLaserOnTopAndBottomFormationBase
	{
		[Inject]
		public VerticalLaser2ElementsTopRightFormation VerticalLaser2ElementsTopRightFormation { get; set; }

		protected LightningBallBomberWithLaserOnTopAndBottomAndSideFormationBase(
			int minLevel, int nrOfBombers, EnemyFiringConfiguration bomberFireConfig) : base(minLevel, nrOfBombers, bomberFireConfig)
		{
		}

		protected override void SetSpawpnersAndDelays()
		{
			base.SetSpawpnersAndDelays();
			// No SetDelays call follows this append, so the last call made is the parent's
			// SetDelays(3f).
			Spawners.Add(VerticalLaser2ElementsTopRightFormation);
		}
	}
}
