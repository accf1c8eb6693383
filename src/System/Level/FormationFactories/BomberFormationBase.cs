/*
 * BomberConfig carries the path, firing configuration and weapon choice for a single bomber.
 * BomberFormationBase turns it into one bomber spacecraft with a one-weapon loadout and wraps it
 * in an all-at-once spawner. Mother formations set Path and EnemyFiringConfiguration on
 * Configuration before each CreateFormation call.
 */
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories
{
	public class BomberConfig : FormationConfiguration
	{
		public Pathing.Path Path { get; set; }
		public string BomberName { get; set; }
		public string WeaponName { get; set; }
		public WeaponType WeaponType { get; set; }
		public WeaponSubType WeaponSubType { get; set; }

		public BomberConfig(Pathing.Path path, EnemyFiringConfiguration enemyFiringConfiguration)
		{
			Path = path;
			EnemyFiringConfiguration = enemyFiringConfiguration;
			WeaponType = WeaponType.Cannon;
			WeaponSubType = WeaponSubType.Ball;
			BomberName = "Bomber1";
		}
	}

	public class BomberFormationBase : FormationFactoryBase<BomberConfig>
	{
		protected BomberFormationBase(BomberConfig config) : base(FormationHelpers.NoLevel)
		{
			Configuration = config;
		}

		public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
		{
			var bomber = SpacecraftController.GetNewSpacecraft("Bomber1");
			bomber.Loadout = new Models.Weapons.Loadout();
			// Clears SetWeapons on the caller's options object, and the change stays on that
			// object after this call returns.
			config.SetWeapons = false;
			// A named weapon takes precedence. Without one, the best weapon of the configured type
			// and subtype is chosen, with int.MaxValue passed as the limit argument.
			if (!string.IsNullOrEmpty(Configuration.WeaponName))
			{
				bomber.Loadout.Add(WeaponController.GetNewWeapon(Configuration.WeaponName));
			}
			else
			{
				var bombWeapon = WeaponController.GetBestWeapon(Configuration.WeaponType, int.MaxValue, Configuration.WeaponSubType, false);
				bomber.Loadout.Add(bombWeapon);
			}
			// The bomber takes whatever Path object Configuration holds at call time, so callers
			// must set it first.
			bomber.EnemyConfiguration.Path = Configuration.Path;
			bomber.EnemyConfiguration.Model = EnemyModel.Simple;
			bomber.EnemyConfiguration.SubModel = EnemySubModel.Bomber;
			bomber.EnemyFiringConfiguration = Configuration.EnemyFiringConfiguration;

			return new SpawnAllAtOnceFormationSpawner(0f, bomber);
		}
	}
}
