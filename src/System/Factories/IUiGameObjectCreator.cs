namespace Assets.Scripts.System.Factories
{
    /// <summary>
    /// A creator of interface objects, collected by the UI scenes.
    /// </summary>
    public interface IUiGameObjectCreator : IGameObjectCreator
    {
    }
}
