/*
 * Sets up an inverted staircase of five simple minion enemies with level-one firing. It differs
 * from MinionStaircaseFormationSuperEasy only by setting Inverted to true.
 */
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
	public class MinionStaircaseInvertedFormationSuperEasy : StaircaseFormationBase
	{
		public MinionStaircaseInvertedFormationSuperEasy() : base(FormationHelpers.NoLevel, new StaircaseFormationConfiguration
		{
			NumberOfShips = 5,
			EnemyModel = EnemyModel.Simple,
			EnemySubModel = EnemySubModel.Minion,
			Inverted = true,
			EnemyFiringConfiguration = Model.FormationConfiguration.LevelOneFiringConfig
		})
		{
		}
	}
}
