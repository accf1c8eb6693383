/*
 * Sets up an easy kamikaze-carrier formation with two carriers, one per wide right and wide left
 * spawn area. Each carrier holds six kamikazes, uses spawn interval 15 and level-three firing.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories
{
	public class ExplodingKamikazeCarrierWithDelayEasy : KamikazeExplodingCarrierBase
	{
		public ExplodingKamikazeCarrierWithDelayEasy()
			: base(FormationHelpers.NoLevel, new KamikazeCarrierConfig
			{
				NumberOfKamikazesInCarrier = 6,
				SpawningArea = new [] {SpawningAreas.WideRightSide, SpawningAreas.WideLeftSide},
				SpawnInterval = 15
			})
		{
			Configuration.EnemyFiringConfiguration = FormationConfiguration.LevelThreeFiringConfig;
		}
	}
}
