namespace Assets.Scripts.System.Services
{
    /// <summary>
    /// Shows a short message to the player for a number of seconds.
    /// </summary>
    public interface IMessageBoxService
    {
        void Show(string title, string message, float seconds);
    }
}
