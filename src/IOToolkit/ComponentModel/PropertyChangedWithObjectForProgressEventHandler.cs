using System.ComponentModel;

namespace Assets.Scripts.IOToolkit.ComponentModel
{
    /// <summary>
    /// Returns the new progress, or 0 for no update.
    /// </summary>
    public delegate float PropertyChangedWithObjectForProgressEventHandler(PropertyChangedEventArgs e, INotifyPropertyChanged sender);
}
