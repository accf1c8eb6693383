/*
 * Sets up an inverted staircase of seven simple minion enemies with level-one firing. It differs
 * from MinionStaircaseFormationEasy only by setting Inverted to true.
 */
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
	public class MinionStaircaseInvertedFormationEasy : StaircaseFormationBase
	{
		public MinionStaircaseInvertedFormationEasy() : base(FormationHelpers.NoLevel, new StaircaseFormationConfiguration
		{
			NumberOfShips = 7,
			EnemyModel = EnemyModel.Simple,
			EnemySubModel = EnemySubModel.Minion,
			Inverted = true,
			EnemyFiringConfiguration = Model.FormationConfiguration.LevelOneFiringConfig
		})
		{
		}
	}
}
