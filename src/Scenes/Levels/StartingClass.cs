namespace Assets.Scripts.Scenes.Levels
{
    /// <summary>
    /// The level scene's loader, bound as a singleton by LevelsContext; it holds no state of its own.
    /// </summary>
    public class StartingClass
    {
    }
}
