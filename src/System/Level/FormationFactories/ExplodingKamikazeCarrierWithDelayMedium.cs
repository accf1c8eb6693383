/*
 * Sets up a medium kamikaze-carrier formation with three carriers, one each for the wide right,
 * left and upper spawn areas. Each carrier holds five kamikazes, uses spawn interval 10 and
 * level-three firing.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories
{
	public class ExplodingKamikazeCarrierWithDelayMedium : KamikazeExplodingCarrierBase
	{
		public ExplodingKamikazeCarrierWithDelayMedium()
			: base(FormationHelpers.NoLevel, new KamikazeCarrierConfig
			{
				NumberOfKamikazesInCarrier = 5,
				SpawningArea = new [] {SpawningAreas.WideRightSide, SpawningAreas.WideLeftSide, SpawningAreas.WideUpperSide},
				SpawnInterval = 10
			})
		{
			Configuration.EnemyFiringConfiguration = FormationConfiguration.LevelThreeFiringConfig;
		}
	}
}
