/*
 * A property-change handler type that takes the event arguments first, then the sender.
 */
using System.ComponentModel;

namespace Assets.Scripts.IOToolkit.ComponentModel
{
    public delegate void PropertyChangedWithObjectEventHandler(PropertyChangedEventArgs e, INotifyPropertyChanged sender);
}
