/*
 * Maps a level to a boss difficulty through a fixed table and lowers it one step when the game
 * difficulty is Easy. It then calls the matching Generate method on the boss factory. The public
 * overload reads the level from options.
 */
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using static Assets.Scripts.System.Models.BossDifficulty;


namespace Assets.Scripts.System.Level.FormationFactories
{
	public static class BossFormationHelpers
	{
		/// <summary>
		/// Difficulty level of every level starting from 0
		/// </summary>
		private static readonly BossDifficulty[] DifficultyLevels = new BossDifficulty[]
		{
			VeryEasy,  //0
			VeryEasy,  //1
			VeryEasy,  //2
			VeryEasy,  //3
			VeryEasy,  //4
			Easy,      //5
			Easy,      //6
			Medium,    //7
			Medium,    //8
			Hard,      //9
			Hard,      //10
			VeryHard,  //11
			VeryHard,  //12
			VeryHard,  //13
		};

		/// <summary>
		/// Levels past the end of the table, such as 20, use VeryHard. On Easy, level 7 (Medium)
		/// becomes Easy one value lower in the enum, while VeryEasy stays as it is. Medium and Hard
		/// game difficulty leave the value unchanged.
		/// </summary>
		private static IFormationSpawner GenerateBossData(this IBossFormationFactory bossFormationFactory, int level, LevelGenerationOptions options,
			FormationAutoConfigOptions config)
		{
			var difficultyLevel = level < DifficultyLevels.Length ? DifficultyLevels[level] : VeryHard;
			var gameDifficulty = options.Difficulty;
			switch (gameDifficulty)
			{
				case GameDifficulty.Easy:
					// Modify the boss difficulty computed from the level by subtracting 1
					if (difficultyLevel > VeryEasy)
						difficultyLevel = difficultyLevel - 1;
					break;
				case GameDifficulty.Medium:
					break;
				case GameDifficulty.Hard:
					break;
			}

			switch (difficultyLevel)
			{
				case VeryEasy:
					return bossFormationFactory.GenerateVeryEasy(options, config);
				case Easy:
					return bossFormationFactory.GenerateEasy(options, config);
				case Hard:
					return bossFormationFactory.GenerateHard(options, config);
				case VeryHard:
					return bossFormationFactory.GenerateVeryHard(options, config);
				// Medium and any enum value not listed both fall through to GenerateMedium.
				case Medium:
				default:
					return bossFormationFactory.GenerateMedium(options, config);
			}
		}

		public static IFormationSpawner GenerateBossData(this IBossFormationFactory bossFormationFactory, LevelGenerationOptions options,
			FormationAutoConfigOptions config)
		{
			return GenerateBossData(bossFormationFactory, options.Level, options, config);
		}
	}
}
