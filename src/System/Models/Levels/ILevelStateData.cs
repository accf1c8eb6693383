namespace Assets.Scripts.System.Models.Levels
{
    /// <summary>
    /// What comes with a level state change.
    /// </summary>
    public interface ILevelStateData
    {
    }
}
