using System;
using System.ComponentModel;

namespace Assets.Scripts.IOToolkit.ComponentModel.Binding
{
    /// <summary>
    /// One subscription of a callback to the changes of a property (or of every property when
    /// PropertyName is empty) on an INotifyPropertyChanged source.
    /// </summary>
    public class DataBinding
    {
        private readonly Action _callback;

        public DataBinding(INotifyPropertyChanged source, string propertyName, Action callback)
        {
            Source = source;
            PropertyName = propertyName;
            _callback = callback;
        }

        public INotifyPropertyChanged Source { get; private set; }
        public string PropertyName { get; private set; }
        public bool IsBound { get; private set; }

        public void Bind()
        {
            if (IsBound || Source == null) return;
            Source.PropertyChanged += OnPropertyChanged;
            IsBound = true;
        }

        public void Unbind()
        {
            if (!IsBound) return;
            Source.PropertyChanged -= OnPropertyChanged;
            IsBound = false;
        }

        public void Invoke()
        {
            _callback();
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An empty name from the source means "everything changed".
            if (string.IsNullOrEmpty(PropertyName) || string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == PropertyName)
            {
                _callback();
            }
        }
    }
}
