/*
 * Sets up a staircase formation of seven simple minion enemies that use the level-one firing
 * configuration. It has the same settings as the super-easy variant except for two more ships.
 */
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories
{
	public class MinionStaircaseFormationEasy : StaircaseFormationBase
	{
		public MinionStaircaseFormationEasy() : base(FormationHelpers.NoLevel, new StaircaseFormationConfiguration
		{
			NumberOfShips = 7,
			EnemyModel = EnemyModel.Simple,
			EnemySubModel = EnemySubModel.Minion,
			EnemyFiringConfiguration = Model.FormationConfiguration.LevelOneFiringConfig
		})
		{
		}
	}
}
