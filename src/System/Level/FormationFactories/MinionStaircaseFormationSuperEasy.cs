/*
 * Sets up a staircase formation of five simple minion enemies that use the level-one firing
 * configuration. It is the smallest of the minion staircase presets here.
 */
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories
{
	public class MinionStaircaseFormationSuperEasy : StaircaseFormationBase
	{
		public MinionStaircaseFormationSuperEasy() : base(FormationHelpers.NoLevel, new StaircaseFormationConfiguration
		{
			NumberOfShips = 5,
			EnemyModel = EnemyModel.Simple,
			EnemySubModel = EnemySubModel.Minion,
			EnemyFiringConfiguration = Model.FormationConfiguration.LevelOneFiringConfig
		})
		{
		}
	}
}
