using UnityEngine;

namespace Assets.Scripts.System.Services
{
    /// <summary>
    /// Message box with no screen of its own: the title and message are written to the log.
    /// </summary>
    public class MessageBoxService : IMessageBoxService
    {
        public void Show(string title, string message, float seconds)
        {
            Debug.Log(string.Format("[MessageBox] {0}: {1} ({2}s)", title, message, seconds));
        }
    }
}
