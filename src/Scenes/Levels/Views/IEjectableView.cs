namespace Assets.Scripts.Scenes.Levels.Views
{
    /// <summary>
    /// A view whose parts fly apart when its eject animation state is left.
    /// </summary>
    public interface IEjectableView
    {
        void Eject();
    }
}
