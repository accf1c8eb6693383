namespace Assets.Scripts.System.Models.Levels
{
    /// <summary>
    /// A part of a level that reacts to the level's state changes.
    /// </summary>
    public interface ILevelComponent
    {
        void LevelStateChange(LevelState state, ILevelStateData data);
    }
}
