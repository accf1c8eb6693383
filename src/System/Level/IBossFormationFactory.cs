using Assets.Scripts.System.Level.FormationFactories;

namespace Assets.Scripts.System.Level
{
    /// <summary>
    /// A boss wave, built at one of five difficulties (see BossFormationHelpers.GenerateBossData).
    /// MinLevel is the number of boss types that must be beaten before this boss appears.
    /// </summary>
    public interface IBossFormationFactory : IFormationFactory
    {
        string BossName { get; }

        string BossId { get; }

        IFormationSpawner GenerateVeryEasy(LevelGenerationOptions options, FormationAutoConfigOptions config);

        IFormationSpawner GenerateEasy(LevelGenerationOptions options, FormationAutoConfigOptions config);

        IFormationSpawner GenerateMedium(LevelGenerationOptions options, FormationAutoConfigOptions config);

        IFormationSpawner GenerateHard(LevelGenerationOptions options, FormationAutoConfigOptions config);

        IFormationSpawner GenerateVeryHard(LevelGenerationOptions options, FormationAutoConfigOptions config);
    }
}
