namespace Assets.Scripts.System.Models.Levels
{
    /// <summary>
    /// A state change that carries nothing.
    /// </summary>
    public class LevelStateData : ILevelStateData
    {
        public static readonly LevelStateData Empty = new LevelStateData();
    }
}
