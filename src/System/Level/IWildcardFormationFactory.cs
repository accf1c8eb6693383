namespace Assets.Scripts.System.Level
{
    /// <summary>
    /// A wave that may join a regular wave: with chance Probability it is merged with a random
    /// wave of the level, spawning SpawnDelay seconds after it.
    /// </summary>
    public interface IWildcardFormationFactory : IFormationFactory
    {
        float Probability { get; }

        float SpawnDelay { get; }
    }
}
