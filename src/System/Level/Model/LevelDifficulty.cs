namespace Assets.Scripts.System.Level.Model
{
    /// <summary>
    /// How hard a level's part (such as a path) is.
    /// </summary>
    public enum LevelDifficulty
    {
        Easy,
        Medium,
        Hard
    }
}
