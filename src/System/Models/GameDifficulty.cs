namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// The three game difficulties, cycled by value from 0 to 2; Medium is another name for
    /// Normal.
    /// </summary>
    public enum GameDifficulty
    {
        Easy = 0,
        Normal = 1,
        Hard = 2,
        Medium = Normal
    }
}
