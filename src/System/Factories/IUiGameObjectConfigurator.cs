namespace Assets.Scripts.System.Factories
{
    /// <summary>
    /// A configurator of interface objects, collected by the UI scenes.
    /// </summary>
    public interface IUiGameObjectConfigurator : IGameObjectConfigurator
    {
    }
}
