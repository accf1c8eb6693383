namespace Assets.Scripts.System.Level
{
    /// <summary>
    /// Builds a wave for the given options. MinLevel is the level from which the wave can be
    /// picked; -1 keeps it out of every pool.
    /// </summary>
    public interface IFormationFactory
    {
        int MinLevel { get; }

        IFormationSpawner Create(LevelGenerationOptions options);
    }
}
