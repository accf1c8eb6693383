using System;

namespace Assets.Scripts.IOToolkit.Views
{
    /// <summary>
    /// Passed down the back handlers of a screen; a handler that consumed the press sets Handled.
    /// </summary>
    public class BackPressedEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }
}
